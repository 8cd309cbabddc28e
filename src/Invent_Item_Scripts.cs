/*
 * Runs one cell of the inventory panel held in MainPanel. The panel fills MyItem, SquadeInformer
 * and InventIndex and calls Refresh, which caches the item's icon, name, description and cost
 * according to its tag. A press calls Item_Down, which shows those details in the panel's info
 * area. On a second press inside the panel's pick window it uses the item by tag: a detector calls
 * FindArtifact, a dead squad's PDA unlocks a secret, a medic item is applied to the squad, and an
 * artifact is fitted into a free slot. Releasing calls Item_Up, which hides the info.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class Invent_Item_Scripts : MonoBehaviour {

    /// <summary>
    /// Item this cell shows from the squad's inventory; Item_Down reads its tag before any null
    /// check, so it must be set whenever the cell is pressed.
    /// </summary>
    public GameObject MyItem;
    public GameObject SquadeInformer;
    /// <summary>
    /// Inventory panel whose info fields, Pick flag and cached MS and SLV this cell uses;
    /// RefreshInvent must have run on it first.
    /// </summary>
    public GameObject MainPanel;
    /// <summary>
    /// Position of MyItem in the squad's InventArray, cleared there when the item is used up.
    /// </summary>
    public int InventIndex;

    /// <summary>
    /// Cached by Refresh for the info panel.
    /// </summary>
    Sprite MyIcon;
    string MyName;
    string MyDescr;
    int MyCost;

    

    /// <summary>
    /// Reads the component that matches the tag and caches icon, name, description and cost; a tag
    /// outside these four leaves the image and cached values as they were.
    /// </summary>
    public void Refresh()
    {
        switch (MyItem.tag)
        {

            case "Medic":
                GetComponent<Image>().sprite = MyItem.GetComponent<MedicalEquip_Scripts>().Icon_Medical;
                GetComponent<Image>().enabled = true;
                MyIcon = MyItem.GetComponent<MedicalEquip_Scripts>().Icon_Medical;
                MyName = MyItem.GetComponent<MedicalEquip_Scripts>().NameMedicament;
                MyDescr = MyItem.GetComponent<MedicalEquip_Scripts>().Descript_Medic;
                MyCost = MyItem.GetComponent<MedicalEquip_Scripts>().Cost;
            break;

            case "Detector":
                GetComponent<Image>().sprite = MyItem.GetComponent<DetectorItemScr>().IconDetector;
                GetComponent<Image>().enabled = true;
                MyIcon = MyItem.GetComponent<DetectorItemScr>().IconDetector;
                MyDescr = MyItem.GetComponent<DetectorItemScr>().TextDescDetector;
                MyName = MyItem.GetComponent<DetectorItemScr>().TextNameDetector;
                MyCost = MyItem.GetComponent<DetectorItemScr>().Cost;

            break;

            // No description is cached for artifacts; Item_Down builds it from the stat bonuses on
            // every press.
            case "Art":
            
                GetComponent<Image>().sprite = MyItem.GetComponent<Artifact_Scripts>().IconArt;
                GetComponent<Image>().enabled = true;
                MyIcon = MyItem.GetComponent<Artifact_Scripts>().IconArt;
                MyName = MyItem.GetComponent<Artifact_Scripts>().Name_Art;
                MyCost = MyItem.GetComponent<Artifact_Scripts>().Price_Art;
            break;

            case "Quest":

                GetComponent<Image>().sprite = MyItem.GetComponent<ItemQuest_Scripts>().IconItem;
                GetComponent<Image>().enabled = true;
                MyIcon = MyItem.GetComponent<ItemQuest_Scripts>().IconItem;
                MyName = MyItem.GetComponent<ItemQuest_Scripts>().NameItem;
                // Quest items show an empty description.
                MyDescr = "";
                MyCost = MyItem.GetComponent<ItemQuest_Scripts>().Cost;
            break;
        }
    }

    
    /// <summary>
    /// Releasing the press hides the info panel again.
    /// </summary>
    public void Item_Up()
    {
        MainPanel.GetComponent<InventSquadePrefab_scripts>().HideInfo();
    }


    /// <summary>
    /// Every press fills and shows the info panel. The item is used only while the panel's Pick
    /// flag is still set from an earlier press, and the flag is set again at the end of every call,
    /// so two presses inside the window use the item.
    /// </summary>
    public void Item_Down()
    {
        if (MyItem.tag == "Art")
        {
            String ADDHP = "";
            String RESTHP = "";
            String RESTRAD = "";
            String RESTHG = "";
            String RESTR = "";

            //text
            if (MyItem.GetComponent<Artifact_Scripts>().HP_ADD != 0)
            {
                ADDHP = MainPanel.GetComponent<InventSquadePrefab_scripts>().SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[119] + ": " + MyItem.GetComponent<Artifact_Scripts>().HP_ADD + " \n";
            }


            if (MyItem.GetComponent<Artifact_Scripts>().HP_RES != 0)
            {
                RESTHP = MainPanel.GetComponent<InventSquadePrefab_scripts>().SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[120] + ": " + MyItem.GetComponent<Artifact_Scripts>().HP_RES + " \n";
            }



            // RESTRAD holds the MOVE_ADD line here.
            if (MyItem.GetComponent<Artifact_Scripts>().MOVE_ADD != 0)
            {
                RESTRAD = MainPanel.GetComponent<InventSquadePrefab_scripts>().SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[121] + ": " + MyItem.GetComponent<Artifact_Scripts>().MOVE_ADD + " \n";
            }



            if (MyItem.GetComponent<Artifact_Scripts>().HUNGER_RESTORE != 0)
            {
                RESTHG = MainPanel.GetComponent<InventSquadePrefab_scripts>().SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[122] + ": " + MyItem.GetComponent<Artifact_Scripts>().HUNGER_RESTORE + " \n";
            }



            if (MyItem.GetComponent<Artifact_Scripts>().RAD_RESTORE != 0)
            {
                // This last line has no line break, so the closing period follows it directly.
                RESTR = MainPanel.GetComponent<InventSquadePrefab_scripts>().SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[123] + ": " + MyItem.GetComponent<Artifact_Scripts>().RAD_RESTORE;
            }
            


            MyDescr = MainPanel.GetComponent<InventSquadePrefab_scripts>().SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[124] + " \n" +
                ADDHP + RESTHP + RESTRAD + RESTHG + RESTR + ".";
        }


        MainPanel.GetComponent<InventSquadePrefab_scripts>().I_IconInfo.sprite = MyIcon;
            MainPanel.GetComponent<InventSquadePrefab_scripts>().t_NameItem.text = MyName;
            MainPanel.GetComponent<InventSquadePrefab_scripts>().t_DescrItem.text = MyDescr;
            // Reaches Save_Loader through MS, the same field RefreshInvent copied into SLV.
            MainPanel.GetComponent<InventSquadePrefab_scripts>().t_costItem.text = MainPanel.GetComponent<InventSquadePrefab_scripts>().MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[51] + ": " + MyCost + "$";
            MainPanel.GetComponent<InventSquadePrefab_scripts>().ShowInfo();
            MainPanel.GetComponent<InventSquadePrefab_scripts>().ItemNow = MyItem.gameObject;

        //use item
        if (MyItem != null)
        {
            // A true Pick means this press came inside the window opened by the previous one.
            if (MainPanel.GetComponent<InventSquadePrefab_scripts>().Pick)
            {
                switch (MyItem.tag)
                {

                    case "Detector":
                        // Runs only when the squad's FindArt is false and ArtFind_Skills equals 1;
                        // the detector stays in the inventory while the panel closes and time
                        // scale returns to 1.
                        if (!SquadeInformer.GetComponent<Squade_Warrior>().FindArt & SquadeInformer.GetComponent<Squade_Warrior>().ArtFind_Skills == 1)
                        {
                            MyItem.GetComponent<DetectorItemScr>().FindArtifact(SquadeInformer);
                            MainPanel.GetComponent<InventSquadePrefab_scripts>().Close_Invent();
                        }

                        break;


                    case "Quest":
                        
                           
                                //the pda of a dead squade
                            if (MyItem.GetComponent<ItemQuest_Scripts>().DeathPDA)
                        {
                                //drop this item
                                MyItem = null;
                            // The PDA is removed from the cell and the inventory before any secret
                            // is looked for, so it is gone even when no Secret object has
                            // Identific 0.
                            GameObject[] Secrets = GameObject.FindGameObjectsWithTag("Secret");

                            SquadeInformer.GetComponent<Squade_Warrior>().InventArray[InventIndex] = null;
                            GetComponent<Image>().enabled = false;
                            if (Secrets.Length > 0)
                            {
                                //find a secret to open him
                                for (int i = 0; i < Secrets.Length; i++)
                                {
                                    //found 
                                    if (Secrets[i] != null && Secrets[i].GetComponent<Secret_Map_Scr>().Identific == 0)
                                    {
                                        // Only the first Secret with Identific 0 is switched to 1
                                        // and reset, and a message is spawned at this cell's
                                        // position; setting i to 1000 then ends the search.
                                        Secrets[i].GetComponent<Secret_Map_Scr>().Identific = 1;
                                        Secrets[i].GetComponent<Secret_Map_Scr>().reset();

                                        //create contener message
                                        GameObject message = Instantiate(MainPanel.GetComponent<InventSquadePrefab_scripts>().MS.GetComponent<Main_Scripts>().Prefab_Bot_Message, this.transform.position, Quaternion.identity) as GameObject;
                                        message.GetComponent<PanelMessage_Scripts>().Icon.sprite = MainPanel.GetComponent<InventSquadePrefab_scripts>().MS.GetComponent<Main_Scripts>().Icon_Secret;
                                        message.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = MainPanel.GetComponent<InventSquadePrefab_scripts>().MS.GetComponent<Main_Scripts>().text_NameLocalThis;
                                        message.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = MainPanel.GetComponent<InventSquadePrefab_scripts>().MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[104];
                                        i = 1000;
                                    }

                                }
                            }

                        }
                        break;
					case "Medic":
                        // The medic item applies itself to the squad, then the cell and inventory
                        // entry are cleared and the stat sliders redrawn.
                        MyItem.GetComponent<MedicalEquip_Scripts>().SquadeUseItem(SquadeInformer);
                        MyItem = null;
                        SquadeInformer.GetComponent<Squade_Warrior>().InventArray[InventIndex] = null;
                        GetComponent<Image>().enabled = false;
                        //refresh all stats in original scripts
                        MainPanel.GetComponent<InventSquadePrefab_scripts>().Refresh_stat();
                    break;

                       
                    case "Art":

                        // Fits the artifact into the first open slot whose index is 999; if every
                        // open slot is taken, nothing changes and the artifact stays in the
                        // inventory.
                        for (int i = 0; i < MainPanel.GetComponent<InventSquadePrefab_scripts>().ArrayArtCont.Length; i++)
                        {
                            if (MainPanel.GetComponent<InventSquadePrefab_scripts>().ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().opencont & MainPanel.GetComponent<InventSquadePrefab_scripts>().ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().ArtindexinArray == 999)
                            {

                                //apply artifact in options
                                SquadeInformer.GetComponent<Squade_Warrior>().Health += MyItem.GetComponent<Artifact_Scripts>().HP_ADD;
                                // These additions, with the Health line above, are the exact
                                // reverse of what BackMeArt subtracts, so both places must change
                                // together.
                                SquadeInformer.GetComponent<Squade_Warrior>().OldHealth += MyItem.GetComponent<Artifact_Scripts>().HP_ADD;
                                SquadeInformer.GetComponent<Squade_Warrior>().AF_HP_Restore += MyItem.GetComponent<Artifact_Scripts>().HP_RES;
                                SquadeInformer.GetComponent<Squade_Warrior>().AF_HG_Restore += MyItem.GetComponent<Artifact_Scripts>().HUNGER_RESTORE;
                                SquadeInformer.GetComponent<Squade_Warrior>().AF_RAD_Restore += MyItem.GetComponent<Artifact_Scripts>().RAD_RESTORE;
                                SquadeInformer.GetComponent<Squade_Warrior>().RadResist += MyItem.GetComponent<Artifact_Scripts>().RADRESIST_ADD;

                                
                                //container in plus index and art in cont
                                MainPanel.GetComponent<InventSquadePrefab_scripts>().ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().ArtindexinArray = MyItem.GetComponent<Artifact_Scripts>().Index;
                                // The slot and, below, Artarray[i] record the artifact's Index;
                                // Refreshart and BackMeArt look that Index up in ArtifactArray, so
                                // it must equal the artifact's position there.
                                MainPanel.GetComponent<InventSquadePrefab_scripts>().ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().ArtIcon.sprite = MyItem.GetComponent<Artifact_Scripts>().IconArt;
                                MainPanel.GetComponent<InventSquadePrefab_scripts>().ArrayArtCont[i].GetComponent<InventArtContainer_Scripts>().ArtIcon.gameObject.SetActive(true);

                                
                                //take art in Array squad
                                SquadeInformer.GetComponent<Squade_Warrior>().Artarray[i] = MyItem.GetComponent<Artifact_Scripts>().Index;

                                MyItem = null;
                                SquadeInformer.GetComponent<Squade_Warrior>().InventArray[InventIndex] = null;
                                GetComponent<Image>().enabled = false;
                                SquadeInformer.GetComponent<Squade_Warrior>().ArtHave = true;
                                //refresh all stats in original scripts
                                MainPanel.GetComponent<InventSquadePrefab_scripts>().Refresh_stat();

                                // Setting i to 100 ends the slot search after the first fit.
                                i = 100;
                            }
                        }


                    break;
                }
            }
        }

        // Set after every press, whether or not an item was used, which opens the window for the
        // next press; the panel's Update clears it when TimeToPick runs out.
        MainPanel.GetComponent<InventSquadePrefab_scripts>().Pick = true;
    }
}
