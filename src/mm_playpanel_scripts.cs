/*
 * Runs the main menu's war-groups play panel. Start fills the labels from the main menu's
 * EventText table, fills the start-sector and start-time dropdowns, and reads PlayerPrefs key
 * lwgid_401 to find the last played group. If that group's save file exists in persistentDataPath,
 * it is deserialized into the static SaveGameList, its last entry becomes GroupSave_Class.CurCls,
 * and the global map, top label and capture slider are filled from it. The button handlers switch
 * between the saves-list, group-select and group-info subpanels. Continue and new-game both write
 * the group, level and start settings to PlayerPrefs, then spawn a scene-loader prefab that
 * survives the scene change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


public class mm_playpanel_scripts : MonoBehaviour {
    public Text t_skill_normal;
	public Text t_skill_hard;
	public Text t_sl_capt_global_label;
	public Text t_btn_goes_to_sector;
	public Text t_gm_spn_info_name_sector;
	public Text t_name_now_group;
	public Text t_openlocal_btn;
	public Text t_fg_selecttitle;
	public Text t_btn_wgnew_start;
	public Text t_wgng_labelgroup;
	public Text t_ls_back;
	public Text t_ls_load;
	public Text t_ls_title;
	public GameObject[] ArSubPanel; 

	public GameObject MainPanel;
	public GameObject wgp_info; // ( Инфо о группе )
	public GameObject wgp_globalmap; 
    public GameObject wgp_groupsselect; 
    public GameObject wgp_allsaves; 
    public GameObject MapToOpen;
    public GameObject panel_gm_subpanel_info;

    public Button btn_wg_new;
    public Button btn_wg_cont;
    public Button btn_wg_load;

    public Button btn_newgame_create_group;
    public Button btn_start_new_game;

    public GameObject[] ArrayLocalsGlobalMap;

    public Dropdown dpdn_localstart;
    public Dropdown dpdn_time;

    public Image IcSelectable_global_local;
    public Slider sl_capture_zone;

    /// <summary>
    /// Difficulty written to PlayerPrefs "dfc" when a new game starts; Start sets it to 1 and
    /// btn_change_skill replaces it.
    /// </summary>
    int skill;

    /// <summary>
    /// Sector index that continuing loads; the scene index is this value plus 1.
    /// </summary>
    int local_to_play;
    /// <summary>
    /// Sector last clicked on the global map; it only becomes local_to_play when
    /// Press_Goes_to_select_sector runs.
    /// </summary>
    int local_select_on_global_map;


    int id_group_new_game;
    /// <summary>
    /// Group id whose save file is read and continued; it comes from PlayerPrefs lwgid_401 or from
    /// the saves list.
    /// </summary>
    int id_last_group_play;

    /// <summary>
    /// Holds the list deserialized from the last loaded save file; loading replaces the whole list.
    /// </summary>
    public static List<GroupSave_Class> SaveGameList = new List<GroupSave_Class>();
    public static List<GroupSave_Class> sgl = new List<GroupSave_Class>();



    // Use this for initialization
    void Start () {

        t_skill_normal.text = MainPanel.GetComponent<mm_main_scripts>().EventText[79].ToUpper();
        t_skill_hard.text   = MainPanel.GetComponent<mm_main_scripts>().EventText[81].ToUpper();

        t_sl_capt_global_label.text = MainPanel.GetComponent<mm_main_scripts>().EventText[131].ToUpper();


        t_name_now_group.text = "WAR GROUPS";
        btn_newgame_create_group.targetGraphic.GetComponent<Text>().text = MainPanel.GetComponent<mm_main_scripts>().EventText[36].ToUpper();

        // Название кнопки  show20 panel
        t_btn_goes_to_sector.text = MainPanel.GetComponent<mm_main_scripts>().EventText[48].ToUpper();


        t_btn_wgnew_start.text = MainPanel.GetComponent<mm_main_scripts>().EventText[8].ToUpper();
        t_wgng_labelgroup.text = MainPanel.GetComponent<mm_main_scripts>().EventText[10].ToUpper();


        t_ls_back.text = MainPanel.GetComponent<mm_main_scripts>().EventText[9].ToUpper();
        t_ls_load.text = MainPanel.GetComponent<mm_main_scripts>().EventText[12].ToUpper();
        t_ls_title.text= MainPanel.GetComponent<mm_main_scripts>().EventText[13].ToUpper();


        t_fg_selecttitle.text = (MainPanel.GetComponent<mm_main_scripts>().EventText[14]+"\n"+ MainPanel.GetComponent<mm_main_scripts>().EventText[69]).ToUpper();

        t_openlocal_btn.text = MainPanel.GetComponent<mm_main_scripts>().EventText[19].ToUpper();


        // кнопки выбора
        btn_wg_new.targetGraphic.GetComponent<Text>().text = MainPanel.GetComponent<mm_main_scripts>().EventText[1].ToUpper();
        btn_wg_cont.targetGraphic.GetComponent<Text>().text = MainPanel.GetComponent<mm_main_scripts>().EventText[2].ToUpper();
        btn_wg_load.targetGraphic.GetComponent<Text>().text = MainPanel.GetComponent<mm_main_scripts>().EventText[0].ToUpper();


        // premium check
        if (MainMethods_Scripts.check_fo_wchv())
        {
                // Both dropdowns are unlocked only when this check passes.
                dpdn_localstart.interactable = true;
                dpdn_time.interactable = true;
            
            
        }





        // add locals to drop down menu 
        for (int i = 0; i < MainPanel.GetComponent<mm_main_scripts>().AllSectorarray.Length; i++)
        {
            // Sector options are appended without clearing first, so option index i matches
            // AllSectorarray[i], and the new-game scene index is that option plus 1.
            dpdn_localstart.options.Add(new Dropdown.OptionData(MainPanel.GetComponent<mm_main_scripts>().AllSectorarray[i].NameSector));
        }




       dpdn_time.options.Clear();
       dpdn_time.options.Add(new Dropdown.OptionData(MainPanel.GetComponent<mm_main_scripts>().EventText[98]));
       dpdn_time.options.Add(new Dropdown.OptionData(MainPanel.GetComponent<mm_main_scripts>().EventText[99]));
       dpdn_time.options.Add(new Dropdown.OptionData(MainPanel.GetComponent<mm_main_scripts>().EventText[100]));
       dpdn_time.options.Add(new Dropdown.OptionData(MainPanel.GetComponent<mm_main_scripts>().EventText[101]));
       // Setting 1 and then 0 makes the value actually change, so the dropdown refreshes its
       // caption to the first time option even when it already held 0.
       dpdn_time.value = 1;
       dpdn_time.value = 0;
       // Must run after the labels and dropdowns are set up, because loading a save writes into
       // the top label, the map and the slider.
       check_game_to_last_saves();
       // Medium level is the default until a difficulty button calls btn_change_skill.
       skill = 1;

    }







    public void btn_change_skill(int skillvlv = 0)
    { 
        skill = skillvlv;
    }




    /// <summary>
    /// Sets the three main buttons from what is on disk. If a last-group id is stored and its file
    /// exists, the loader enables all three. Otherwise Continue is disabled.
    /// </summary>
    void check_game_to_last_saves()
    {

        // check if any active war groups
        if (PlayerPrefs.HasKey("lwgid_401"))
           {
            
               id_last_group_play = PlayerPrefs.GetInt("lwgid_401");
               // For group id 3 this gives "/Wg_sys401_3.sgf", appended to persistentDataPath.
               string temp_name = "/Wg_sys401_"+ id_last_group_play + ".sgf";
               if (File.Exists(Application.persistentDataPath + temp_name))
               {
                   loade_now_war_groups_saves();
               }
               else {
                   //War group not found 
                   btn_wg_new.interactable = true;
                   btn_wg_load.interactable = true;
                   btn_wg_cont.interactable = false;
               }
            
           }
           else
           {
           // No active war groups
               btn_wg_new.interactable = true;
               btn_wg_load.interactable = true;
               btn_wg_cont.interactable = false;
           }
            
    }


    
        

    /// <summary>
    /// Deserializes the save file of id_last_group_play and shows its state. If the file is
    /// missing, nothing changes, including the button states.
    /// </summary>
    void loade_now_war_groups_saves()
    {
        bool openfilebool = false;// bool - pass to check if OK

        string temp_name = "/Wg_sys401_" + id_last_group_play + ".sgf";
            if (File.Exists(Application.persistentDataPath + temp_name))
            {
                
            btn_wg_new.interactable = true;
            btn_wg_load.interactable = true;
            btn_wg_cont.interactable = true;


            // Open file
            BinaryFormatter bf = new BinaryFormatter();
                FileStream file = File.Open(Application.persistentDataPath + temp_name, FileMode.Open);
                SaveGameList = (List<GroupSave_Class>)bf.Deserialize(file);
                file.Close();

                // Each entry is assigned in turn, so the last one in the list stays as CurCls. If
                // the list is empty, CurCls keeps whatever it held before.
                foreach (GroupSave_Class cls in SaveGameList)
                     {
                        // Set Selected group class to GroupSave_Class.CurCls
                        GroupSave_Class.CurCls = cls;
                     }

            // The group's level is read from the save's ArrayGroups using the group id as the
            // index.
            int dd = GroupSave_Class.CurCls.ArrayGroups[id_last_group_play].level;
            local_to_play = GroupSave_Class.CurCls.lastsectorplay;
            string zz0 = string.Empty + GroupSave_Class.CurCls.hh.ToString();
            string zz1 = string.Empty + GroupSave_Class.CurCls.mm.ToString();
            // Pads to two digits, so hh = 7 and mm = 5 give "07:05".
            if (GroupSave_Class.CurCls.hh < 10)
                        {
                           zz0 = "0" + GroupSave_Class.CurCls.hh.ToString();
                        }
            if (GroupSave_Class.CurCls.mm < 10)
                        {
                 zz1 = "0" + GroupSave_Class.CurCls.mm.ToString();
                    }
            string tttimer = string.Empty +zz0+":"+zz1;
                







            // update inf locals on global map
            for (int i = 0; i < GroupSave_Class.CurCls.ArraySector.Length; i++)
            {
                // Each map marker is hidden first, so a slot whose IdSector is 999 stays hidden.
                // Markers are matched to save sectors by array position.
                ArrayLocalsGlobalMap[i].SetActive(false);
                if (GroupSave_Class.CurCls.ArraySector[i].IdSector != 999)
                {
                    ArrayLocalsGlobalMap[i].SetActive(true);
                    ArrayLocalsGlobalMap[i].GetComponent<mm_localWg_scripts>().IdSector = GroupSave_Class.CurCls.ArraySector[i].IdSector;
                    ArrayLocalsGlobalMap[i].GetComponent<mm_localWg_scripts>().influence = GroupSave_Class.CurCls.ArraySector[i].Sector_Influence;

                }
            }






            // все прошло успешно
                        openfilebool = true;

                        // Apply to screen information
                        if (openfilebool == true) // check if openfilebool = true / all passed 
                        {
                            // Builds, for example, "07:05  GROUPNAME  SECTORNAME  <EventText[76]>
                            // 2" from time, group name, last sector name and level, all
                            // uppercased.
                            mm_main_scripts.MainMenuClass.t_toppanel_labl.text = (string.Empty +tttimer+"  "+mm_main_scripts.MainMenuClass.AllGroupsarray[id_last_group_play].NameGroup + "  " + mm_main_scripts.MainMenuClass.AllSectorarray[local_to_play].NameSector + "  " + mm_main_scripts.MainMenuClass.EventText[76] + " " + dd).ToUpper();
                            sl_capture_zone.value=GroupSave_Class.CurCls.GlobalInfluence;
            }
        }
    }
























    /////////////////////////////////////////// BUTTONS /////////////////////////////////////////////













    public void wg_press_showloadsfiles()
    {

        // Shows the saves subpanel. IdGpToLoad is set to 999 before CheckAllSaveGame rebuilds the
        // list.
        t_fg_selecttitle.text = (MainPanel.GetComponent<mm_main_scripts>().EventText[14] + "\n" + MainPanel.GetComponent<mm_main_scripts>().EventText[69]).ToUpper();
        MainPanel.GetComponent<mm_main_scripts>().IdGpToLoad = 999; // для нормальной работы
        MainPanel.GetComponent<mm_main_scripts>().CheckAllSaveGame();
        wgp_allsaves.SetActive(true);
        wgp_groupsselect.SetActive(false);
        wgp_info.SetActive(false);
    }


    /// <summary>
    /// Opens group selection and shows group 0's info by default.
    /// </summary>
    public void wg_press_new_game()
    {
        wgp_allsaves.SetActive(false);
        wgp_groupsselect.SetActive(true);
        wgp_info.SetActive(false);
        t_wgng_labelgroup.text = MainPanel.GetComponent<mm_main_scripts>().EventText[10].ToUpper();
        // Overwritten right away by the call below, which sets the dropdown from group 0's
        // IdLocalStart.
        dpdn_localstart.value = 99;
        wg_press_tonewgroupinfo();
    }


    /// <summary>
    /// Takes the group picked in the saves list and stores it as the last group, so the next Start
    /// finds it too. It then shows the info subpanel and loads the file.
    /// </summary>
    public void wg_press_loadgame()
    {
        id_last_group_play = MainPanel.GetComponent<mm_main_scripts>().IdGpToLoad;

        PlayerPrefs.SetInt("lwgid_401", id_last_group_play); // Save last save to load
        // activate panel group info
        wgp_allsaves.SetActive(false);
        wgp_groupsselect.SetActive(false);
        wgp_info.SetActive(true);

        loade_now_war_groups_saves();
    }

    public void Press_Map_Info()
    {
        if (!wgp_globalmap.gameObject.activeSelf)
        {
            wgp_globalmap.gameObject.SetActive(true);
        }
        else
        {
            wgp_globalmap.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// If no PlayerPrefs key "mgpn_ng" exists, only the create-group button is shown. Otherwise
    /// group 12 is selected for the new game.
    /// </summary>
    public void wg_press_to_new_mygroup()
    {
        if (!PlayerPrefs.HasKey("mgpn_ng"))
        {
            btn_start_new_game.gameObject.SetActive(false);
            btn_newgame_create_group.gameObject.SetActive(true);

        }
        else
        {
            wg_press_tonewgroupinfo(12);
        }
    }

    public void wg_press_to_new_donatgp(int idgp)
    {
        // When the check fails, a message panel is shown and no group is selected.
        if (!MainMethods_Scripts.check_fo_wchv())
        {
          
            mm_main_scripts.MainMenuClass.ShowPanelMessage(
                mm_main_scripts.MainMenuClass.EventText[109], //title  PREMIUM FEATURE
                mm_main_scripts.MainMenuClass.EventText[170]); //subtext
        }
        else
        {
            // add donat groupes names 

            wg_press_tonewgroupinfo(idgp);
        }
    }




    

        
            


    /// <summary>
    /// Remembers the chosen group for WarGroups_CreateNewGame, moves the start-sector dropdown to
    /// that group's IdLocalStart, and swaps the create-group button for the start button.
    /// </summary>
    public void wg_press_tonewgroupinfo(int IdMyroups = 0)
    {
        id_group_new_game = IdMyroups;

            dpdn_localstart.value= MainPanel.GetComponent<mm_main_scripts>().AllGroupsarray[IdMyroups].IdLocalStart;
            


        btn_start_new_game.gameObject.SetActive(true);

        t_wgng_labelgroup.text = MainPanel.GetComponent<mm_main_scripts>().AllGroupsarray[IdMyroups].NameGroup.ToUpper();
        btn_newgame_create_group.interactable = true;
        btn_start_new_game.interactable = true;
        btn_start_new_game.gameObject.SetActive(true);
        btn_newgame_create_group.gameObject.SetActive(false);
    }


    /// <summary>
    /// Opens the My Groups panel, records it as the open panel, and hides this panel.
    /// </summary>
    public void Press_newgame_Create_MyGroups()
    {
        // open MY GROUPS and start new game from them

        mm_main_scripts.MainMenuClass.sPanel_My_groups.SetActive(true);
        mm_main_scripts.MainMenuClass.NowOpenedPanel = mm_main_scripts.MainMenuClass.sPanel_My_groups;
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Starts the level of id_last_group_play from its save. "wgload" 1 tells the game to read the
    /// file named in "SaveFilePath" (a path relative to persistentDataPath).
    /// </summary>
    public void WarGroups_Continue()
    {
        // set
        PlayerPrefs.SetInt("IdGroup", id_last_group_play);// Id группы 
        PlayerPrefs.SetInt("IdGame", 1); // Id first game level
        PlayerPrefs.SetInt("wgload", 1);

        // load file
        string temp_name = "/Wg_sys401_" + id_last_group_play + ".sgf";
        PlayerPrefs.SetString("SaveFilePath", temp_name);


        GameObject tempgo;
        tempgo = Instantiate(MainPanel.GetComponent<mm_main_scripts>().Prefab_loadScene);
        // Kept alive across the scene load.
        DontDestroyOnLoad(tempgo.gameObject);
        SceneReloader_Scripts temp_scr;
        temp_scr = tempgo.GetComponent<SceneReloader_Scripts>();
        // Assigned right after Instantiate, before the loader's Start runs. Sector 0 loads scene
        // 1.
        temp_scr.IdSceneLoad = local_to_play + 1;
    }


    /// <summary>
    /// Starts a new game for the group chosen in wg_press_tonewgroupinfo. That group also becomes
    /// the last group, so the next menu visit can continue it.
    /// </summary>
    public void WarGroups_CreateNewGame()
    {


        PlayerPrefs.SetInt("lwgid_401", id_group_new_game);
        PlayerPrefs.SetInt("IdGroup", id_group_new_game);// Id группы 
        PlayerPrefs.SetInt("IdGame", 1); // Id first game level
        PlayerPrefs.SetInt("wgload", 0);//// 0

         PlayerPrefs.SetInt("dfc", skill);

        // time
        int ard_timestart = 5;
        // Maps the time option to a start hour: morning 5, day 13, evening 19, night 1. Any other
        // value keeps 5.
        switch (dpdn_time.value)
       {
         case 0: ard_timestart = 5; break;// morn
         case 1: ard_timestart = 13; break;//day
         case 2: ard_timestart = 19; break;//eve
         case 3: ard_timestart = 1; break;//night
          }
        PlayerPrefs.SetInt("wgngtime", ard_timestart); ;
        GameObject tempgo;
        tempgo = Instantiate(MainPanel.GetComponent<mm_main_scripts>().Prefab_loadScene);
        DontDestroyOnLoad(tempgo.gameObject);
        SceneReloader_Scripts temp_scr;
        temp_scr = tempgo.GetComponent<SceneReloader_Scripts>();

        // The chosen start-sector option plus 1 is the scene index, matching how Continue offsets
        // local_to_play.
        temp_scr.IdSceneLoad = dpdn_localstart.value+1;
    }























    //---------------------- global map control--------------------







    public void Press_to_globmap_sector(int idSector = 0)
    {
        // Set info panel local name and image
        IcSelectable_global_local.sprite = MainPanel.GetComponent<mm_main_scripts>().AllSectorarray[idSector].IconLocal;
        // Remembered so that Press_Goes_to_select_sector can continue into this sector.
        local_select_on_global_map = idSector;
        // Rich-text label: the sector name in orange, then the EventText[130] caption with the
        // marker's influence out of 3000, for example "1200 / 3000".
        t_gm_spn_info_name_sector.text = ("<color=orange>" + MainPanel.GetComponent<mm_main_scripts>().AllSectorarray[idSector].NameSector + "</color>\n<size=7>"+MainPanel.GetComponent<mm_main_scripts>().EventText[130] +" "+ ArrayLocalsGlobalMap[idSector].GetComponent<mm_localWg_scripts>().influence +" / 3000 </size>").ToUpper();
        panel_gm_subpanel_info.SetActive(true);
    }


    /// <summary>
    /// Continues the last loaded group, but in the sector picked on the map instead of the saved
    /// last sector.
    /// </summary>
    public void Press_Goes_to_select_sector()// Go to selected sector
     {
        local_to_play = local_select_on_global_map;
        WarGroups_Continue();
    }

}
