/*
 * Gives a limited number of chances to pull an artifact out of the linked anomaly, then removes
 * itself.
 */
using UnityEngine;

public class arena_artfindindpref_scripts : MonoBehaviour
{
    public AudioClip sound_check;
    public GameObject anomal;
    public int tryingcount = 5;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Random.Range excludes its upper bound, so this yields 5 to 9 tries.
        tryingcount = Random.Range(5, 10);
    }

    public void check_to_find()
    {
        tryingcount--;
        // A try succeeds only when the anomaly still holds artifacts and a 20% roll passes; the
        // try is used up either way.
        if (anomal && anomal.GetComponent<Anomalies_Scripts>().ArtHave > 0 && Random.value > 0.8f)
        {
            getnew_art();
        }
        if (tryingcount <= 0)
        {
            Destroy(gameObject);
        }
    }

    void getnew_art()
    {
        anomal.GetComponent<Anomalies_Scripts>().ArtHave = anomal.GetComponent<Anomalies_Scripts>().ArtHave - 1;
        // After decrementing ArtHave, picks a random id from ArtArrayId, gives that artifact to
        // the actor and announces its name in orange.
        int newart = anomal.GetComponent<Anomalies_Scripts>().ArtArrayId[Random.Range(0, anomal.GetComponent<Anomalies_Scripts>().ArtArrayId.Length)];
        arena_go.argo.put_item_to_actor(newart, "Art");
        arena_go.argo.show_fast_message(arena_go.argo.event_strings[57] + " <color=orange>" + arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[newart].Name + "</color>");
    }
}
