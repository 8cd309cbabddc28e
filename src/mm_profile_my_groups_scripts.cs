/*
 * Edits the player's own group in the main menu and keeps it in PlayerPrefs under mgpn_* keys.
 * OnEnable shows either the empty-group panel or the group panel, loading the name, legend name,
 * group icon, voice, five warrior icons, weapons, armour and per-group relations. Icon choices go
 * through a spawned Panel_Select_Icons whose mm_icon_scr buttons write back into this component;
 * equipment goes through filtered dropdowns and relations through toggles. All of these stay in
 * memory until PressSave calls SaveMyGroups. Saving and deleting both reload the main menu
 * localization afterwards.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class mm_profile_my_groups_scripts : MonoBehaviour
{

    public InputField inp_name_gp;                                  //инпут для названия группы
    public InputField inp_legendname;
    public GameObject Items_prefab;                    //ссылка на объект с предметами
    public GameObject Panel_Null;                   //Панель, когда нет ни одной группы
    public GameObject Panel_NoContent;              //панель, когда мы открыли WarContent()
    public GameObject Panel_Group;                  //Панель, чтобы выбирать группу
    public GameObject PanelSelect_Icons;

    public GameObject MMPanel;

    public GameObject PanelchangeEquip;             //панель смены экипировки
    public GameObject btn_save_new_equip;

    public Image[] WarriorIcons;                    //индекс для сохранения иконок
    public Image Ic_Groups;                         //иконка группы
    public Image ic_wpn;
    public Image ic_arm;

    public Dropdown dpdn_Weapon;
    public Dropdown dpdn_Armore;
    public Dropdown dpdn_voice_groups;

    public AudioClip[] ArrayVociesSample;





    /// <summary>
    /// Five warrior slots. WarriorIconIds, Weapons and Armores are indexed by slot and saved as
    /// '!'-separated strings.
    /// </summary>
    public int[] WarriorIconIds;
    public int[] Weapons;
    public int[] Armores;
    /// <summary>
    /// Per-slot price limits; Press_Change_Equip offers only items priced at or under the slot's
    /// limit.
    /// </summary>
    public int[] Weapon_Max_Prices;
    public int[] Armore_Max_Prices;
    /// <summary>
    /// These map a dropdown position back to the item index it shows. Press_Change_Equip fills them
    /// and Press_Save_Equip reads them; each holds up to 50 entries.
    /// </summary>
    private int[] WeaponIds = new int[50];
    private int[] ArmoreIds =new int[50];

    /// <summary>
    /// Slot whose icon is being chosen. Press_to_warriorIcon sets it and the icon click handler on
    /// the selection panel reads it.
    /// </summary>
    public int WarriorIdWaitIcon;
    public int IdIconGp;                            //какая иконка у группы
    public int IdNowWarriorWaitEquip;                   //в каком состоянии панель смены снаряжения: -1 не активно, бой потом


    public Text t_label_change_relat;
    public Text t_label_relat;
    public Text t_voice_label;
    public Text t_btn_save_equip;
    public Text t_btn_create;
    public Text t_dpn_selectequip;
    public Text t_mg_csn_0;
    public Text t_mg_csn_1;
    public Text t_mg_csn_2;
    public Text t_mg_csn_3;
    public Text t_mg_csn_4;
    public Text t_mg_group_label;
    public Text t_mg_icongp_label;
    public Text t_mg_settingwarrior_label;
    public Text t_mg_novice;
    public Text t_mg_regular;
    public Text t_mg_veteran;
    public Text t_mg_master;
    public Text t_mg_legend;
    public Text t_mg_btn_deletegp;
    public Text t_mg_del_yes;
    public Text t_mg_delno;
    public Text t_mg_savebtn;

    public Text t_mg_no_groupsPanellabel;
    public Text t_mg_no_warcontent;





    /// <summary>
    /// One value per relation label. A value of 0 or more is displayed with text 104 in silver; a
    /// negative value is displayed with text 103 in orange.
    /// </summary>
    public int[] RelativeArray;

    public Text[] array_t_label_relat_group;


    void Start()
    {


        // All labels come from the main menu's EventText and are uppercased.
        t_label_change_relat.text =mm_main_scripts.MainMenuClass.EventText[108].ToUpper();
        t_voice_label.text = mm_main_scripts.MainMenuClass.EventText[106].ToUpper();
        t_label_relat.text = mm_main_scripts.MainMenuClass.EventText[105].ToUpper();
        t_btn_create.text = mm_main_scripts.MainMenuClass.EventText[36].ToUpper();
        t_dpn_selectequip.text = mm_main_scripts.MainMenuClass.EventText[90].ToUpper();
        t_mg_group_label.text = mm_main_scripts.MainMenuClass.EventText[62].ToUpper();
        t_mg_icongp_label.text = mm_main_scripts.MainMenuClass.EventText[83].ToUpper();
        t_mg_settingwarrior_label.text = mm_main_scripts.MainMenuClass.EventText[84].ToUpper();
        t_mg_novice.text = mm_main_scripts.MainMenuClass.EventText[78].ToUpper();
        t_mg_regular.text = mm_main_scripts.MainMenuClass.EventText[79].ToUpper();
        t_mg_veteran.text = mm_main_scripts.MainMenuClass.EventText[80].ToUpper();
        t_mg_master.text = mm_main_scripts.MainMenuClass.EventText[81].ToUpper();
        t_mg_legend.text = mm_main_scripts.MainMenuClass.EventText[82].ToUpper();
        t_mg_btn_deletegp.text = mm_main_scripts.MainMenuClass.EventText[85].ToUpper();
        t_mg_del_yes.text = mm_main_scripts.MainMenuClass.EventText[86].ToUpper();
        t_mg_delno.text = mm_main_scripts.MainMenuClass.EventText[87].ToUpper();
        t_mg_savebtn.text = mm_main_scripts.MainMenuClass.EventText[88].ToUpper();
        t_btn_save_equip.text = mm_main_scripts.MainMenuClass.EventText[88].ToUpper();

        // The five per-warrior labels share one text.
        t_mg_csn_0.text = mm_main_scripts.MainMenuClass.EventText[89].ToUpper();
        t_mg_csn_1.text = t_mg_csn_0.text;
        t_mg_csn_2.text = t_mg_csn_0.text;
        t_mg_csn_3.text = t_mg_csn_0.text;
        t_mg_csn_4.text = t_mg_csn_0.text;

        t_mg_no_groupsPanellabel.text = mm_main_scripts.MainMenuClass.EventText[50].ToUpper();
        t_mg_no_warcontent.text = mm_main_scripts.MainMenuClass.EventText[51].ToUpper();



    }

    private void OnEnable()
    {
        if (PlayerPrefs.HasKey("mgpn_ng"))                      //если группа есть(НЕ НУЛЕВЫЕ), то загружаем
        {
            Panel_Group.SetActive(true);
            Panel_Null.SetActive(false);
            LoadMyGroups();

        }
        else                                                        //если группы нет(НУЛЕВЫЕ), то показываем панель для создания
        {
            Panel_Null.SetActive(true);
            Panel_Group.SetActive(false);

        }

    }

    public void Press_Change_Status_group(int GroupId = 0)
    {

       // Toggle: any value of 0 or more becomes -500 and any negative value becomes 0, for example
       // 0 → -500 → 0. GroupId must lie within RelativeArray.
       if (RelativeArray[GroupId] >= 0)
        {
            RelativeArray[GroupId] = -500;
        }
        else
        {
            RelativeArray[GroupId] = 0;
        }

        ReloadRelative();

    }


    private void ReloadRelative()
    {

        // There must be at least as many labels and AllGroupsarray entries as RelativeArray has
        // items. Label i pairs group i's name with its status on a second line.
        for (int i = 0; i < RelativeArray.Length; i++)
        {
            string str = "<color=orange>" + mm_main_scripts.MainMenuClass.EventText[103] + "</color>";
            if (RelativeArray[i] >= 0)
            {
                str = "<color=silver>" + mm_main_scripts.MainMenuClass.EventText[104] + "</color>";
            }

            array_t_label_relat_group[i].text = (string.Empty + mm_main_scripts.MainMenuClass.AllGroupsarray[i].NameGroup +"\n"+ str).ToUpper();

        }
    }

    public void ReloadDefautlRelatives()
    {
        // A fresh array is all zeros, so every group shows the non-negative status.
        RelativeArray = new int[array_t_label_relat_group.Length];
        ReloadRelative();

    }







    //нажатие на иконку персонажа и открытие панели  выбора иконок для указалнного состава
    public void Press_to_warriorIcon(int IdWarrior = 0)
    {
      
        WarriorIdWaitIcon = IdWarrior;      //запоминаем каакого воина мы хотим поменять иконку

        // The panel instance is given this object so its icon buttons can write back into
        // WarriorIconIds and WarriorIcons.
        GameObject KeyActIcon00 = Instantiate(PanelSelect_Icons);
        KeyActIcon00.GetComponent<Panel_Select_Icons>().show_warriors(gameObject);

    }

    public void Press_to_Groups()
    {
        // Same panel in group mode; the chosen icon comes back through SetNewIconGroup.
        GameObject KeyActIcon00 = Instantiate(PanelSelect_Icons);
        KeyActIcon00.GetComponent<Panel_Select_Icons>().show_groups(gameObject);
    }

    public void SetNewIconGroup(int IcId, Sprite Icon)
    {

        // Kept only in memory; SaveMyGroups persists it under mgpn_di.
        IdIconGp = IcId;
        // Slot 12 of the main menu group list is the entry this component fills with the player
        // group's icon and name.
        mm_main_scripts.MainMenuClass.AllGroupsarray[12].SmlIcn =Icon;

        Ic_Groups.sprite = Icon;
       
    }

    /// <summary>
    /// Pushes the saved group icon and name into slot 12 and sets the group icon image, without
    /// touching the other edit fields. Does nothing if no group is saved.
    /// </summary>
    public void load_icn_nm_group()
    {

        if (PlayerPrefs.HasKey("mgpn_ng"))                      //если группа есть(НЕ НУЛЕВЫЕ), то загружаем
        {

            IdIconGp = PlayerPrefs.GetInt("mgpn_di");
            Ic_Groups.sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconGroups[IdIconGp];
            mm_main_scripts.MainMenuClass.AllGroupsarray[12].SmlIcn = Ic_Groups.sprite;

            string gpnm = PlayerPrefs.GetString("mgpn_ng");
            mm_main_scripts.MainMenuClass.AllGroupsarray[12].NameGroup = gpnm;

        }
    }


    //нажатие кнопки смены экво
    public void Press_Change_Equip(int IdWarrior)
    {
        IdNowWarriorWaitEquip = IdWarrior;  //существует заглушка на то, каим способом мы меняем экво - либо вникуда (-1) либо в геймплейной чатси

         //заполнение оружия -------------------
        dpdn_Weapon.options.Clear();
        // Each dropdown lists only the items within this slot's price limit, in item order, so
        // positions differ from item indices. Example: weapon prices 0, 300, 800, 200 with limit
        // 300 and weapon 3 equipped give options for items 0, 1 and 3, WeaponIds {0, 1, 3} and a
        // selected value of 2.
        int index00 = 0;
        
        for (int i = 0; i < Items_prefab.GetComponent<Items>().all_weapon.Count; i++)
        {

            if (Items_prefab.GetComponent<Items>().all_weapon[i].Price <= Weapon_Max_Prices[IdWarrior])
            {
                WeaponIds[index00] = i;//так как будем сдвигать индексы для панели, сохраним также ID оружия под конкретными индексами, чтобы в следующий раз, когда откроем эту панель, отображать либо базовое, или dghfvb
                index00++;

                dpdn_Weapon.options.Add(new Dropdown.OptionData(Items_prefab.GetComponent<Items>().all_weapon[i].Icon));
                // index00 was already advanced, so the option just added sits at index00 - 1. If
                // the equipped item is over the limit this never matches, and the value is not set
                // here.
                if (i == Weapons[IdNowWarriorWaitEquip])
                {
                    dpdn_Weapon.value = index00 - 1;
                }

            }
        }


        dpdn_Armore.options.Clear();
        index00 = 0;
        for (int i = 0; i < Items_prefab.GetComponent<Items>().all_armore.Count; i++)
        {

            if (Items_prefab.GetComponent<Items>().all_armore[i].Price <= Armore_Max_Prices[IdWarrior])
            {
                ArmoreIds[index00] = i;
                index00++;
                dpdn_Armore.options.Add(new Dropdown.OptionData(Items_prefab.GetComponent<Items>().all_armore[i].Icon));
                if (i == Armores[IdNowWarriorWaitEquip])
                {
                    dpdn_Armore.value = index00 - 1;
                }
            }
        }




        // The arrays are changed only when Press_Save_Equip runs.
        PanelchangeEquip.SetActive(true);
    }

    //нажатие кнопки сохранить - смена снаряжения
    public void Press_Save_Equip()
    {

        // Translates the chosen positions back to item indices. The change stays in memory until
        // SaveMyGroups writes mgpn_dw and mgpn_da.
        Weapons[IdNowWarriorWaitEquip] =WeaponIds[dpdn_Weapon.value ];
        Armores[IdNowWarriorWaitEquip] = ArmoreIds [dpdn_Armore.value];

        PanelchangeEquip.SetActive(false);
    }

    public void Press_Create_New_Null()
    {

        // A new group can be created only when check_fo_wchv passes; otherwise the shop is shown.
        if (MainMethods_Scripts.check_fo_wchv())
        {
            Panel_Null.SetActive(false);
            Panel_Group.SetActive(true);
            inp_name_gp.text = string.Empty;
                  
                    


            //начальные иконки бойцов
            WarriorIconIds[0] = 46;
            WarriorIconIds[1] = 46;
            WarriorIconIds[2] = 46;
            WarriorIconIds[3] = 46;
            WarriorIconIds[4] = 46;

            // The sprites must match the ids above, since SaveMyGroups saves the ids and
            // LoadMyGroups rebuilds the sprites from them.
            WarriorIcons[0].sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconsWarrior[46];
            WarriorIcons[1].sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconsWarrior[46];
            WarriorIcons[2].sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconsWarrior[46];
            WarriorIcons[3].sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconsWarrior[46];
            WarriorIcons[4].sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconsWarrior[46];

           ReloadDefautlRelatives();

        }
        else
        {

            mm_main_scripts.MainMenuClass.show_shop_contet();
        
        }

    }

    //нажатие кнопки удалить
    public void Press_Delete_Groups()
    {
        PlayerPrefs.DeleteKey("mgpn_ng");                              //удаляем сохранения в ресют

        // Also removes the slot 12 save file in persistentDataPath, if it exists.
        string PathName = "/Wg_sys401_" + 12 + ".sgf";
        if (System.IO.File.Exists(Application.persistentDataPath + PathName))
        {
            System.IO.File.Delete(Application.persistentDataPath + PathName);
        }

        // Rerunning OnEnable now finds no mgpn_ng key and switches to the empty-group panel; the
        // other mgpn_* keys stay in place.
        OnEnable();

        mm_main_scripts.MainMenuClass.load_localization();
    }

    public void PressSave()
    {

        // Both the group name and the legend name must be non-empty; otherwise a message panel is
        // shown and nothing is saved.
        if (inp_name_gp.text != string.Empty & inp_legendname.text != string.Empty)
        {
            SaveMyGroups();
            mm_main_scripts.MainMenuClass.load_localization();


        }
        else
        {
            //всплывающее окно о том, что мы не указали имя группы - даже не сохраняй группу
          mm_main_scripts.MainMenuClass.ShowPanelMessage(mm_main_scripts.MainMenuClass.EventText[109], mm_main_scripts.MainMenuClass.EventText[107]);
        }

    }

    //сохранение данных
    public void SaveMyGroups()
    {
        string wrxls = PlayerPrefs.GetString("mgpn_diw");           //Обязательно загружем, так как иконки и экипировка черерз панели ставится не обязательно через панель название и иконку НЕТ
        string wpns = PlayerPrefs.GetString("mgpn_dw");
        string arms = PlayerPrefs.GetString("mgpn_da");

        // Writing mgpn_ng is what makes OnEnable load this group next time.
        PlayerPrefs.SetString("mgpn_ng", inp_name_gp.text);
        PlayerPrefs.SetString("mgpn_nl", inp_legendname.text);
        PlayerPrefs.SetInt("mgpn_di", IdIconGp);
        PlayerPrefs.SetInt("mgpn_dv", dpdn_voice_groups.value);

        //сохранем оружие
        string GruopsArms = string.Empty + "" + Weapons[0] + "!"
            + Weapons[1] + "!"
            + Weapons[2] + "!"
            + Weapons[3] + "!"
            + Weapons[4];

        string GruopsArm = string.Empty + "" + Armores[0] + "!"
            + Armores[1] + "!"
            + Armores[2] + "!"
            + Armores[3] + "!"
            + Armores[4];

        string WarrIcons = string.Empty + "" + WarriorIconIds[0] + "!"
            + WarriorIconIds[1] + "!"
            + WarriorIconIds[2] + "!"
            + WarriorIconIds[3] + "!"
            + WarriorIconIds[4];




        // Each string holds slots 0-4 joined by '!', so Weapons {2, 0, 5, 1, 3} becomes
        // "2!0!5!1!3". LoadMyGroups splits on the same character.
        PlayerPrefs.SetString("mgpn_dw", GruopsArms);
        PlayerPrefs.SetString("mgpn_da", GruopsArm);
        PlayerPrefs.SetString("mgpn_diw", WarrIcons);

        SaveRelatives();
        // Plays the voice sample picked in the voice dropdown; the dropdown value must index
        // ArrayVociesSample.
        GetComponent<AudioSource>().PlayOneShot(ArrayVociesSample[dpdn_voice_groups.value]);
    }

    private void SaveRelatives()
    {

        string ss = string.Empty;

        for (int i = 0; i < RelativeArray.Length; i++)
        {
            // Every value is followed by '!', so {0, -500} becomes "0!-500!". Splitting that gives
            // an extra empty entry, which Load_Relatives never reads.
            ss = ss + string.Empty + RelativeArray[i] + "!";

        }

        PlayerPrefs.SetString("mgpn_rt", ss);                                                      //наши группы(массив иконок состава) в специальную ячейку майплеер-префс
        
    }




    /// <summary>
    /// Expects the '!' strings written by SaveMyGroups. Each must have at least
    /// WarriorIconIds.Length entries and every entry must be an integer, or the indexing or
    /// int.Parse throws.
    /// </summary>
    private void LoadMyGroups()
    {
        //массив иконок оружия
        string gpnm = PlayerPrefs.GetString("mgpn_ng");
        string gpleg = PlayerPrefs.GetString("mgpn_nl");
        string wrxls = PlayerPrefs.GetString("mgpn_diw");
        string wpns = PlayerPrefs.GetString("mgpn_dw");
        string arms = PlayerPrefs.GetString("mgpn_da");
        IdIconGp = PlayerPrefs.GetInt("mgpn_di");
        dpdn_voice_groups.value = PlayerPrefs.GetInt("mgpn_dv");

        inp_name_gp.text = gpnm;                                                //загружаем имя группу из кеша
        inp_legendname.text = gpleg;
        // The saved icon ids index the icon arrays held on the PanelSelect_Icons prefab.
        Ic_Groups.sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconGroups[IdIconGp];  //загружем иконку группы
        mm_main_scripts.MainMenuClass.AllGroupsarray[12].SmlIcn = Ic_Groups.sprite;

        string[] newpnsArr = wpns.Split('!');
        string[] newarmssArr = arms.Split('!');
        string[] newIndArr = wrxls.Split('!');                                     //загружем массив иконок бойцов


        for (int i = 0; i < WarriorIconIds.Length; i++)
        {
            WarriorIconIds[i] = int.Parse(newIndArr[i]);
            Weapons[i] = int.Parse(newpnsArr[i]);
            Armores[i] = int.Parse(newarmssArr[i]);

            WarriorIcons[i].sprite = PanelSelect_Icons.GetComponent<Panel_Select_Icons>().ArrayIconsWarrior[WarriorIconIds[i]];
        }

        Load_Relatives();


    }

    private void Load_Relatives()
    {

        // Without a saved mgpn_rt key the array stays all zeros, and this call does not refresh
        // the labels.
        RelativeArray = new int[array_t_label_relat_group.Length];
        if (PlayerPrefs.HasKey("mgpn_rt"))
        {
            string str = PlayerPrefs.GetString("mgpn_rt");
            string[] strArr = str.Split('!');

            for (int i = 0; i < RelativeArray.Length; i++)
            {
                // The saved string needs at least one entry per label; any extra entries are
                // ignored.
                RelativeArray[i] = int.Parse(strArr[i]);
            }

            ReloadRelative();

        }
    }



}
