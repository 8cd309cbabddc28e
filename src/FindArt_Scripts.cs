/*
 * Runs one artifact search at an anomaly for a squad. rStart binds the finder to an anomaly lying
 * within half a unit of it when none is assigned. Update then calls ArtFind after 8 seconds and
 * every 10 seconds after that, and fires the Animator's "end" trigger once the total search time
 * runs out. Each ArtFind draws an artifact priced within ArtMaxPrice from the anomaly's list,
 * gives it to SquadeFinder and irradiates the squad. GetRandomArt relies on ArtFind having checked
 * AnomaliesNow first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FindArt_Scripts : MonoBehaviour {

    public int ArtMaxPrice;
    public GameObject AnomaliesNow;
    public GameObject SquadeFinder;
    public float TimetoFind = 30f;
    private float TimeToCatch = 8f;

    public void rStart()
    {
        if (!AnomaliesNow)
        {
            GameObject[] wayobj = GameObject.FindGameObjectsWithTag("anomal");
            for (int a = 0; a < wayobj.Length; a++)
            {
                float sturl = Vector3.Distance(wayobj[a].transform.position, this.gameObject.transform.position);
                // Takes the first tagged object found within 0.5 units; if none is that close,
                // AnomaliesNow stays unset and every later ArtFind only posts the EventsText[169]
                // message and ends the search.
                if (sturl <= 0.5f) { AnomaliesNow = wayobj[a].gameObject; break; }
            }
        }
    }
    void ArtFind() {
        if (AnomaliesNow)
        {

            if (AnomaliesNow.GetComponent<Anomalies_Scripts>().ArtHave > 0) { 

            // 999 marks "no artifact"; the loop runs g from 10 down to 2, so at most nine draws
            // are made and the first one within the price cap is kept.
            int TryFinding = 999;
                for (int g = 10; g > 1; g--)
                {
                    TryFinding = GetRandomArt();
                    if (TryFinding != 999)
                    {
                        break;
                    }
                }
                if (TryFinding != 999) { 
                    // The anomaly's stock drops and the find is announced only when
                    // addItemToSquade reports that the item was added.
                    if (Loader.msc.addItemToSquade(SquadeFinder, "Art", TryFinding, 1))
                {
                    AnomaliesNow.GetComponent<Anomalies_Scripts>().ArtHave -= 1;
                    Loader.msc.SendFastMessage(Loader.lngc.EventsText[167] +" "+ Loader.lngc.Items_Prefab.GetComponent<Items>().all_artifact[TryFinding].Name);
                }
                }
                if (SquadeFinder)
                {
                    // Radiation is applied on every search tick while the anomaly still has stock,
                    // whether or not an artifact was found.
                    int AddRad = AnomaliesNow.GetComponent<Anomalies_Scripts>().RadiationAdded;
                    int RemoveRad = 0;
                    for (int w = 0; w < SquadeFinder.GetComponent<Squade_Scripts>().Warriors.Length; w++)
                    {
                        if (SquadeFinder.GetComponent<Squade_Scripts>().Warriors[w])
                        {

                            // Applied once per occupied warrior slot, each warrior's resistance
                            // cutting the anomaly's dose by a percentage: RadiationAdded 20 with
                            // RadResist 25 removes 20*25/100 = 5, so squad radiation rises by 15
                            // for that warrior, clamped to 0..100.
                            RemoveRad = SquadeFinder.GetComponent<Squade_Scripts>().Warriors[w].GetComponent<Warrior_Scripts>().RadResist * AnomaliesNow.GetComponent<Anomalies_Scripts>().RadiationAdded / 100;
                            SquadeFinder.GetComponent<Squade_Scripts>().Radiation =Mathf.Clamp(SquadeFinder.GetComponent<Squade_Scripts>().Radiation +(AddRad-RemoveRad),0,100);
                            SquadeFinder.GetComponent<Squade_Scripts>().checkToRad();
                        }

                    }
                }
            }
            else { Loader.msc.SendFastMessage(Loader.lngc.EventsText[168]);this.gameObject.GetComponent<Animator>().SetTrigger("end"); }
        }
        else { Loader.msc.SendFastMessage(Loader.lngc.EventsText[169]);this.gameObject.GetComponent<Animator>().SetTrigger("end"); }
    }
    int GetRandomArt()
    {
        int ids = 999;
        int rnd = UnityEngine.Random.Range(0, AnomaliesNow.GetComponent<Anomalies_Scripts>().ArtArrayId.Length);
        // Int Random.Range excludes the upper bound, so any index of ArtArrayId can be drawn; the
        // artifact id stored there is used directly as the index into all_artifact.
        if (Loader.itmc.all_artifact[AnomaliesNow.GetComponent<Anomalies_Scripts>().ArtArrayId[rnd]].Price <= ArtMaxPrice)
        {
            ids = AnomaliesNow.GetComponent<Anomalies_Scripts>().ArtArrayId[rnd];
        }
        return ids;
    }
    void Update()
    {
        TimetoFind -= Time.deltaTime;
        TimeToCatch -= Time.deltaTime;
        // TimeToCatch starts at 8, so the first search happens after 8 seconds and later ones
        // every 10.
        if (TimeToCatch < 0) { TimeToCatch = 10f; ArtFind(); }
        // Once TimetoFind reaches zero the trigger is set again on every following frame while the
        // object exists.
        if (TimetoFind <= 0)
        {
            this.gameObject.GetComponent<Animator>().SetTrigger("end");
        }

    }

    /// <summary>
    /// Destroys the whole finder object, not only this component.
    /// </summary>
    public void Destroyedfinder() {
        Destroy(this.gameObject);
    }
}
