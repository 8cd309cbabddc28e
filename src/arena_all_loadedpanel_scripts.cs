/*
 * Fills one player slot per arena player when the panel starts, showing the names, the visual and
 * a rank icon derived from pl_mmr, and hands control back to the arena when the panel is
 * dismissed.
 */
using UnityEngine;
using UnityEngine.UI;

public class arena_all_loadedpanel_scripts : MonoBehaviour
{
    public clsplayer[] playersarray;

    [System.Serializable]
    public class clsplayer
    {
        public GameObject mgo;
        public Text t_name_player;
        public Image ic_visual;
        public Image ic_rank;
    }

    void Start()
    {
        // playersarray needs at least as many slots as arena_go.argo.Players has entries.
        for (int i = 0; i < arena_go.argo.Players.Length; i++)
        {
            playersarray[i].mgo.SetActive(true);
            playersarray[i].t_name_player.text = ("<size=8><color=grey>" + arena_go.argo.Players[i].name_player + "</color></size>" + "\n" + arena_go.argo.Players[i].name_stalker).ToUpper();
            playersarray[i].ic_visual.sprite = arena_go.argo.Players[i].visual_player;
            int newrank = 0;
            // Counts steps of 1000 while the value stays strictly above 1000: 3500 gives 3,
            // exactly 2000 gives 1, and 1000 or less gives 0; the clamp caps the result at 10, so
            // rank_icon_array needs 11 entries.
            for (int exp = arena_go.argo.Players[i].pl_mmr; exp > 1000; exp -= 1000)
            {
                newrank = newrank + 1;
            }
            newrank = Mathf.Clamp(newrank, 0, 10);
            playersarray[i].ic_rank.sprite = arena_go.argo.rank_icon_array[newrank];
        }
    }

    public void Delete_panal()
    {
        // game_enable runs before the panel destroys itself.
        arena_go.argo.game_enable();
        Destroy(gameObject);
    }
}
