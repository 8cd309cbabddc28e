/*
 * Runs the mission-giver panel. Refresh must run first, since it caches the controllers that every
 * other method reads. It then shows either the offer list or the cancel option, depending on
 * whether a task is active, and regenerates the offers. Clicking a row in Array_Mission_Prime sets
 * SelectMission. Accept_Mission copies that row's data into the Main_Scripts MT_* fields, and
 * PRess_Cancel_Mission clears them. Both leave through TaskClose, which destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Panel_Scripts : MonoBehaviour
{

    public Sprite ic_ArtReturn,Ic_MonsterFing;
    public GameObject[] Array_Mission_Prime;
    GameObject MS, MGC, ITM;
    public GameObject MGC_Misiioner, PanelSureGet, SelectMission,SLV, PanelMission, Pan_CalcelTask;
	public Text T_Descr_accept, T_hello, t_title_task, t_abort_mis;
	public Image Ic_GroupPreds;

    public void Refresh()
    {
        MS = GameObject.Find("MS");
        MGC = MS.GetComponent<Main_Scripts>().MGC;
        SLV = MS.GetComponent<Main_Scripts>().Save_Loader;
        ITM = MS.GetComponent<Main_Scripts>().Item_All;


		t_title_task .text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[10];
		Ic_GroupPreds.sprite = MGC_Misiioner.GetComponent<Group_Scripts>().MySquadeIcon[5];
		t_abort_mis.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[238];

        // MT_Class 0 means no task is active, so the offer list is shown and the cancel panel
        // hidden. Otherwise the list is hidden, and the cancel panel is shown only when the active
        // task's MT_Group matches this mission-giver's Group_Name_Pref.
        if (MS.GetComponent<Main_Scripts>().MT_Class == 0)
        {
            T_hello.text = MGC_Misiioner.GetComponent<Group_Scripts>().NameSquadeText[1] + ": " + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[230];
            PanelMission.SetActive(true);
            Pan_CalcelTask.SetActive(false);
        }
        else
        {
            PanelMission.SetActive(false);

            if (MS.GetComponent<Main_Scripts>().MT_Group == MGC_Misiioner.GetComponent<Group_Scripts>().Group_Name_Pref)
            {
                  
                Pan_CalcelTask.SetActive(true);
            }
            
            T_hello.text = MGC_Misiioner.GetComponent<Group_Scripts>().NameSquadeText[2] + ": " + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[232];
        }

        // Offers are regenerated on every Refresh, even while the list panel is hidden.
        Createmission();
    }
    public void PRess_Cancel_Mission()
    {


        // The notice is skipped if a Mes_Bot message already exists. The task is still cleared
        // either way.
        if (GameObject.FindWithTag("Mes_Bot") == null)
        {
            GameObject MyMessage = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Bot_Message, transform.position, Quaternion.identity) as GameObject;
            MyMessage.GetComponent<PanelMessage_Scripts>().Silence = true;
            MyMessage.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = ""
                + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[234];
            MyMessage.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = MS.GetComponent<Main_Scripts>().
                t_Mis_Two.text;


        }

        // Resets the task to the same "no task" state that Refresh checks for through MT_Class ==
        // 0.
        MS.GetComponent<Main_Scripts>().MT_Class = 0;
        MS.GetComponent<Main_Scripts>().MT_ItemIndex = 0;
        MS.GetComponent<Main_Scripts>().MT_Item_Kol = 0;
        MS.GetComponent<Main_Scripts>().MT_Group = "";
        TaskClose();


		
	}


    /// <summary>
    /// Requires SelectMission to have been set by a row click first. The task is tied to this
    /// mission-giver through its Group_Name_Pref, which Refresh later compares against MT_Group.
    /// </summary>
    public void Accept_Mission()
    {
        MS.GetComponent<Main_Scripts>().MT_Class = SelectMission.GetComponent<Task_mission_Scripts>().MissioClass;
        MS.GetComponent<Main_Scripts>().MT_ItemIndex = SelectMission.GetComponent<Task_mission_Scripts>().Item_Index;
        MS.GetComponent<Main_Scripts>().MT_Item_Kol = SelectMission.GetComponent<Task_mission_Scripts>().Item_kol;
        MS.GetComponent<Main_Scripts>().MT_Group =
            MGC_Misiioner.GetComponent<Group_Scripts>().Group_Name_Pref;
        
        MS.GetComponent<Main_Scripts>().MT_Reward = SelectMission.GetComponent<Task_mission_Scripts>().RewardBaks;


        if (GameObject.FindWithTag("Mes_Top") == null)
        {
            GameObject MyMessage = 
                Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Top_Message,transform.position,Quaternion.identity) 
                as GameObject;
            MyMessage.GetComponent<PanelMessage_Scripts>().Silence = true;
            MyMessage.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = ""
                + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[99];
            MyMessage.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = SelectMission.GetComponent<Task_mission_Scripts>().
                t_Name_Mis.text;


        }


        MS.GetComponent<Main_Scripts>().Two_Mission_Reset();
        TaskClose();





    }
    void Createmission()
    {

        int MissionClass = 0;
        int RewardKol = 0;
        int ItemKol = 0;
		string  MissionIndexName  = "";
        string NameGroupText=MGC_Misiioner.GetComponent<Group_Scripts>().Group_Name_Text;
       

        // Each slot independently gets a random mission type and fills its own
        // Task_mission_Scripts fields and texts.
        for (int x = 0; x < Array_Mission_Prime.Length; x++)
        {
            // The integer Random.Range excludes its maximum, so this yields only 1 (return an
            // artifact) or 2 (the monster mission).
            MissionClass = Random.Range(1, 3);

     
            switch (MissionClass)
            {
                case 1:
                    {   //Return Artifactd

                        

                        // Picks an artifact index from 0 to 38 and a count of 1 or 2.
                        int RecDropIndex = Random.Range(0, 39);

                          ItemKol = Random.Range(1, 3);
                       
                        RewardKol = ITM.GetComponent<ItemsScripts>().ArtifactArray[RecDropIndex].GetComponent<Artifact_Scripts>().Price_Art;

                        RewardKol *= ItemKol;
                        // Reward is item price × count + 1000. For example, an artifact priced 500
                        // requested twice gives 500 × 2 + 1000 = 2000.
                        RewardKol += 1000;

                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().Item_kol = ItemKol;
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().MissioClass = MissionClass;
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().RewardBaks = RewardKol;
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().Item_Index = RecDropIndex;
						MissionIndexName = ITM.GetComponent<ItemsScripts>().ArtifactArray[RecDropIndex].GetComponent
                            <Artifact_Scripts>().Name_Art;
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().t_Name_Mis.text = 
							SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[228] + MissionIndexName
							+" " + ItemKol +" "+SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[237]
							+SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[236] + NameGroupText;
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().t_Award_mis.text =
							SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[239] + RewardKol+"$";
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().Ic_IconMiss.sprite = ic_ArtReturn;
                        break;

                    }
                case 2:
                    {   // destroy mostsr
                        // Picks a quest item index from 0 to 13 and a count from 1 to 5. The
                        // reward uses the same formula, so a cost of 300 with a count of 4 gives
                        // 300 × 4 + 1000 = 2200.
                        int RecDropIndex = Random.Range(0, 14);
                        ItemKol = Random.Range(1, 6);
                        RewardKol = ITM.GetComponent<ItemsScripts>().QuestArray[RecDropIndex].GetComponent<ItemQuest_Scripts>().Cost;

                        RewardKol *= ItemKol;
                        RewardKol += 1000;

                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().Item_kol = ItemKol;
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().t_Award_mis.text = 
							SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[239] + RewardKol+"$";
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().Item_Index = RecDropIndex;
                        string MonsterName = ITM.GetComponent<ItemsScripts>().QuestArray[RecDropIndex].GetComponent<ItemQuest_Scripts>().NameItem;
                      
                        // The displayed count is read back from the slot, which was set to ItemKol
                        // just above.
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().t_Name_Mis.text =MonsterName +
							" - " + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[235] + Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().Item_kol + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[237]
							+SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[236] + NameGroupText;
                        Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().Ic_IconMiss.sprite = Ic_MonsterFing;
						Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().MissioClass = MissionClass;
						Array_Mission_Prime[x].GetComponent<Task_mission_Scripts>().RewardBaks = RewardKol;

                        break;

                    }


            }



        }




    }

    /// <summary>
    /// Restores normal game speed before the panel is destroyed.
    /// </summary>
    public void TaskClose()
    {
        Time.timeScale = 1.0f;
        Destroy(gameObject);
    }

}
