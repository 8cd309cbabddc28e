/*
 * Runs a search operation. Rstart plants four-item caches on randomly chosen locations and shows a
 * found/needed counter. CheckToFindItem counts items whose id equals iditem and wins once the
 * count reaches the target, while checkSquades loses when the player's group has no warriors left
 * in the sector. Win and Lose both pause the game and open the end-game prefab with a money
 * reward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Operation_Scripts : MonoBehaviour {
    
    public Text t_titleoperation;
    public int needitem,haveitem, iditem;
    public int Reward4Win;
    public GameObject PrefabEndGame;

    public void Rstart() {

    // Int Random.Range excludes the upper bound, so 4 to 6 locations are seeded and 2 to 4 finds
    // are needed: rolling 5 seeds five caches and asks for 3.
    int CountLocalNeedItem = UnityEngine.Random.Range(4, 7); ;
    needitem = CountLocalNeedItem - 2;
    t_titleoperation.text = Loader.lngc.EventsText[278] + " " + haveitem + " / " + needitem;
    t_titleoperation.text = t_titleoperation.text.ToUpper();

        for (int lc = 0; lc < CountLocalNeedItem; lc++) {
            // Locations are drawn with replacement, so one can be picked twice; the later pick
            // replaces its whole cache, leaving fewer distinct caches than the roll.
            GameObject Local = Loader.lngc.LocalsArray[UnityEngine.Random.Range(0, Loader.lngc.LocalsArray.Length)];

                // Each pick gets a fresh array of four slots, replacing whatever cache the
                // location held before.
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret = new InventItem_Class[4];

                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[0] = new InventItem_Class();
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[0].CountItems = 1;
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[0].TagItem = "Equip";
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[0].Id = 30;

                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[1] = new InventItem_Class();
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[1].CountItems = 1;
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[1].TagItem = "Weapon";
                // Weapon ids from 2 to 14.
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[1].Id = UnityEngine.Random.Range(2, 15);

                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2] = new InventItem_Class();
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2].CountItems = 1;
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2].TagItem = "Equip";
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2].Id = UnityEngine.Random.Range(0, 16);
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2] = new InventItem_Class();
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2].CountItems = 1;
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2].TagItem = "Armore";
                // Slot 2 ends up holding an armor id from 2 to 24.
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[2].Id = UnityEngine.Random.Range(2, 25);
               
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[3] = new InventItem_Class();
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[3].CountItems = 1;
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[3].TagItem = "Art";
                // Artifact ids from 0 to 9.
                Local.gameObject.GetComponent<Local_Scripts>().array_Secret[3].Id = UnityEngine.Random.Range(0, 10);

        }
    }

    public void CheckToFindItem(int itemid = 0) {
        // Only an exact match with iditem counts; the default argument 0 counts only when iditem
        // is 0.
        if (itemid == iditem) {

            haveitem +=1;
        }
        // The counter text is rebuilt on every call, whether or not the item matched.
        t_titleoperation.text = Loader.lngc.EventsText[278] + " " + haveitem + " / " + needitem;
        t_titleoperation.text = t_titleoperation.text.ToUpper();

        if (haveitem >= needitem) { Win(); }
    }
    public void checkSquades() {
        // Fewer than one warrior of the player's group left in the sector loses the operation.
        if (Loader.msc.MGC.GetComponent<Groups_Scripts>().WarriorInSector < 1)
        {
            Lose();
        }

    }
    void Win(){
        // The game is paused before the end screen is built; the reward is 1500 per group level,
        // so level 3 pays 4500.
        Loader.lngc.Pause();
        GameObject endGame = Instantiate(PrefabEndGame) as GameObject;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text = "" + Loader.lngc.EventsText[103].ToUpper();
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text = Loader.lngc.EventsText[279].ToUpper();
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().AddBaks = 1500 * Loader.msc.MGC.GetComponent<Groups_Scripts>().LevelGroup;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().Rstart();
    }
    void Lose() {

        Loader.lngc.Pause();
        GameObject endGame = Instantiate(PrefabEndGame) as GameObject;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_title_endgame.text = "" + Loader.lngc.EventsText[94].ToUpper();
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().t_resinfo.text = Loader.lngc.EventsText[280].ToUpper();
        // A loss pays nothing.
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().AddBaks = 0;
        endGame.gameObject.GetComponent<FastGame_EndPfb_Spripts>().Rstart();
    }
}
