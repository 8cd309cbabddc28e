/*
 * Runs a monster lair on the map: on Start it spawns one monster per Skill level, and each monster
 * is strengthened by Skill. The lair is switched off when HealthLogovo runs out and can be
 * switched on again with fresh health. Live gates spawning, so a lair that is off creates nothing.
 * MS is found in Start and is needed by the methods that read Main_Scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Monster_Local_Scripts : MonoBehaviour {
    GameObject MS;
    public GameObject[] MosterPrefabArray;   
    public int          HealthLogovo;
    public int          Live = 1;
    
	void Start () {
        MS = GameObject.Find("MS");

        // With Skill 0 or less, no monster is spawned.
        for (int x = 0; x < MS.GetComponent<Main_Scripts>().Skill; x++)
        {
            MonsterCreate();
        }
    }
    public void PositionRefresh()
    {
        // This uses random integer offsets from -300 to 299 on each axis.
        GetComponent<RectTransform>().anchoredPosition = new Vector2(Random.Range(-300, 300), Random.Range(-300, 300));
    }
    public void reset()
    {
    // Reapplies the off state to a lair already marked dead, disabling its image and collider
    // again.
    if (Live == 0)
    {
    LogovoOff();
    }
    }

    public void LogovoOff()//komanda otklicheniya
    {
    Live = 0;
    gameObject.GetComponent<Image>().enabled = false;
    gameObject.GetComponent<CircleCollider2D>().enabled = false;
    }
    public void LogovoOn()//Komanda vkl
    {
        gameObject.GetComponent<Image>().enabled = true;
        gameObject.GetComponent<CircleCollider2D>().enabled = true;
        HealthLogovo = 1000;
        Live = 1;
    }
	
    public void Press_Logovo_Info(){
        MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<LeftPanelScripts>().Local_Informer = gameObject;
        MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<LeftPanelScripts>().Show_Local_Info();
    }
    public void CheckHealth(GameObject EnemySq) {
        if (HealthLogovo <= 0)
        {
            EnemySq.GetComponent<Squade_Warrior>().Fight_Stop();
            LogovoOff();
            GameObject MapPoint = Instantiate (MS.GetComponent<Main_Scripts>().Prefab_localControl);
            MapPoint.transform.SetParent (gameObject.transform);
            MapPoint.transform.localScale = new Vector2(1,1);
            MapPoint.transform.localPosition = new Vector2(0,0);
            
            // The message is shown only for the player's own squad and only when no panel tagged
            // Mes_Bot already exists, so messages don't stack.
            if (!GameObject.FindWithTag("Mes_Bot") && EnemySq.GetComponent<Squade_Warrior>().MySquade)
            {
                GameObject Panel = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Bot_Message,transform.position,Quaternion.identity) as GameObject;
				Panel.GetComponent<PanelMessage_Scripts>().Icon.sprite = MS.GetComponent<Main_Scripts>().Icon_Monster;
				Panel.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = EnemySq.GetComponent<Squade_Warrior>().Squade_Classs;
				Panel.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[167];
                
            }
            
            // The marker spawned at the lair's centre removes itself after one second.
            Destroy (MapPoint.gameObject,1f);
        }
    }
 public void MonsterCreate (){
    if (Live == 1){
                     MS.GetComponent<Main_Scripts>().MonsterInLocal++;
                     GameObject Monster = Instantiate(MosterPrefabArray[Random.Range(0, MosterPrefabArray.Length)], transform.position, Quaternion.identity) as GameObject;
                     Monster.transform.SetParent(GameObject.Find("C_NPM").transform);
                     // Scale is reset after parenting under C_NPM so the monster keeps a local
                     // scale of one.
                     Monster.transform.localScale = new Vector2(1, 1);
                     GameObject Core = Monster.transform.Find("Warrior_0").gameObject.GetComponent<MonsterWarrior_Scripts>().Core;
                     // Skill scales the group: with Skill 2 it gains 200 health and 16 damage.
                     // OldHealth then grows by the boosted Health, so a base Health of 300 with
                     // OldHealth 0 gives 500 for both.
                     int mplus = 100 * MS.GetComponent<Main_Scripts>().Skill;
                     int ad = 8 * MS.GetComponent<Main_Scripts>().Skill;

                     Core.GetComponent<MonsterNPC_Scripts>().Health += mplus;
                     Core.GetComponent<MonsterNPC_Scripts>().OldHealth += Core.GetComponent<MonsterNPC_Scripts>().Health;
                     Core.GetComponent<MonsterNPC_Scripts>().Damage += ad;
                     // The group sets off toward a random entry of LocalAll.
                     Core.GetComponent<MonsterNPC_Scripts>().MyMoverAll.position = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll[Random.Range(0, MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll.Length)].transform.position;
                     Core.GetComponent<MonsterNPC_Scripts>().Start_Move();
    }   
}
}
