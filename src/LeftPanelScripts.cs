/*
 * Shows details of one squad, location or tower in the left panel. Each Show_ method activates one
 * of four sub-panels (own squad, other squad, location or lair, tower), fills it from the matching
 * informer field, stores it in Now_Panel and plays "Open_Left". Start caches the Main_Scripts
 * links found on the "MS" object and writes localized labels from Event_Text. Button handlers act
 * on the shown object, paying from MGC's Money or from the squad's inventory. Update keeps the
 * sliders live and runs auto-medication. Press_Close_LeftPanel only animates; CloseLP is what
 * hides the panels and clears the informers.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftPanelScripts : MonoBehaviour
{
    public GameObject Squade_Panel;
    public GameObject Local_Panel;
    /// <summary>
    /// The sub-panel currently shown. Each Show_ method overwrites it with the panel it turns on,
    /// OpenLP reactivates it, and CloseLP hides it and sets it to null.
    /// </summary>
    public GameObject Now_Panel;
    public GameObject CreaterPanel;
    public GameObject NoMySquadePanel;
    public GameObject mylocalpan;
    public GameObject neutrallocal;
    public GameObject enemylocal;
    public GameObject frendlocal;
    public GameObject monsterlocal;
    public GameObject Panel_Structure;
    private GameObject SaveLoader;
    /// <summary>
    /// Group controller whose Money pays for repairs and outposts and receives mission rewards.
    /// Start and Show_Local_Info set it from Main_Scripts.MGC, but Pres_BackToBasE reassigns it to
    /// the shown squad's group controller, and that value stays in use until the next
    /// Show_Local_Info.
    /// </summary>
    private GameObject MGC;
    private GameObject MS;
    private GameObject ITMP;
    /// <summary>
    /// Group controller of the squad last shown, looked up by its Group_Pref plus "_GC"; used here
    /// only to pick the squad icon.
    /// </summary>
    private GameObject AGC;
    /// <summary>
    /// The squad the panel describes. The only assignment in this class is CloseLP clearing it, so
    /// it must be set before Show_Info_Squade, Show_Info_NoMySquade or any squad button is used.
    /// </summary>
    public GameObject Squade_Informer;
    /// <summary>
    /// Location or monster lair shown by Show_Local_Info; its tag, "Local" or "Logovo", decides
    /// which content is filled in.
    /// </summary>
    public GameObject Local_Informer;
    public GameObject PrefabInvent;
    /// <summary>
    /// Tower shown on the structure panel; Update closes the panel once its health reaches zero,
    /// and DestroyTower destroys it.
    /// </summary>
    public GameObject Structure_informer;
    public GameObject FrendBase_MsPanel;
    public Text t_skillartfind;
    public Text t_but_done;
    public Text t_PF_Compl_text;
    public Text t_text_title;
    public Text t_but_base;
    public Text t_but_outpost;
    public Text t_SI_Group;
    public Text t_RKIT;
    public Text t_BKIT;
    public Text t_YKIT;
    //для локаций
    public Text t_NameLocal;
    public Text t_ClassLocal;
    //для клана
    public Text t_NameNomeinSquade;
    public Text t_GroupNoMeinSquade;
    public Text t_descrNomein;
    //------
    public Text t_td_neu;
    public Text t_td_me;
    public Text t_td_fr;
    public Text t_td_en;
    public Text t_td_mon;
    public Text t_but_back;
    public Text t_monsterinfoDescr;
    //инфо о структуре
    public Text t_Struct_name;
    public Text t_Struct_group;
    public Text t_struct_repest;
    public Text t_struckt_destroy;
    //иконки
    public Image i_SI_IconSquade;
    public Image I_check_Automed;
    public Image I_check_messagedsend;
    public Image I_NoMeinSquade;
    public Image[] MonsterArrayIcon;
    //ползунки
    public Slider slid_Rad;
    public Slider SlidHealth;
    public Slider HealthLogovo;
    public Slider Health_structure;
    /// <summary>
    /// Cached counts of the three kit types in Squade_Informer's inventory. Show_Info_Squade
    /// rebuilds them and the Press_*KitFast methods decrement them; they are not re-read from the
    /// inventory in between, so items changed elsewhere while the panel is open are not reflected.
    /// </summary>
    private int Kol_Rkit;
    private int Kol_Bkit;
    private int Kol_Ykit;
    /// <summary>
    /// Prefabs whose MedicalEquip_Scripts applies each kit's effect; their names are also matched
    /// against inventory slot names to remove a used kit.
    /// </summary>
    public GameObject RKIT_PFB;
    public GameObject BKIT_PFB;
    public GameObject YKIT_PFB;
    public GameObject PanelTechesButton;
    public Sprite Sp_Onn_Check;
    public Sprite Sp_Off_check;
    /// <summary>
    /// Mirror of Squade_Informer's AutoMed flag (1 means true). Update reads this field rather than
    /// the squad's flag, so Show_Info_Squade and Press_Automed keep the two in step.
    /// </summary>
    private bool Akit;
    
    //Проверка не убили ли выбранную группу
    public void CheckDeathMe(GameObject CheckSquade)
    {
        // Reference comparison: only the squad currently shown triggers the close animation, and
        // the informer itself is not cleared here.
        if (Squade_Informer == CheckSquade)
        {
            Press_Close_LeftPanel();
        }
    }
    // Use this for initialization
    void Start()
    {
        // GameObject.Find searches by name, so an active object named "MS" carrying Main_Scripts
        // must exist when Start runs, or the GetComponent calls below throw.
        MS = GameObject.Find("MS");
        MGC = MS.GetComponent<Main_Scripts>().MGC;
        SaveLoader = MS.GetComponent<Main_Scripts>().Save_Loader;
        ITMP = MS.GetComponent<Main_Scripts>().Item_All;

        // Event_Text is an indexed table of localized strings; every label in this class is pulled
        // from it by a fixed index.
        t_td_neu.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[105];
        t_td_me.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[106];
        t_td_fr.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[107];
        t_td_en.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[108];
        t_td_mon.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[109];
        t_but_back.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[5];

        t_text_title.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[11];
        t_but_base.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[207];

        // The outpost button shows used and maximum towers, e.g. "label: 2/5". It is captured once
        // here and refreshed again by Show_Info_Squade for the index-0 squad.
        t_but_outpost.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[208] + ": " + MS.GetComponent<Main_Scripts>().TowerOnMap + "/" + MS.GetComponent<Main_Scripts>().MaxTowerOnMap;
        //данные о структуре
        t_Struct_name.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[211] + " " + 550 + " $";
        t_struct_repest.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[212];
        t_struckt_destroy.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[213];
    }

    //Информация о структуре
    public void Show_TowerInfo()
    {
        // Unity's overloaded bool test also treats a destroyed tower as false, so nothing happens
        // if Structure_informer was never set or has been destroyed.
        if (Structure_informer)
        {
            // The owner's display name comes from its group controller object, named by the
            // tower's group prefix plus "_GC".
            string NameGroupS = GameObject.Find(Structure_informer.GetComponent<Tower_Scripts>().NameGroups_Pref + "_GC").GetComponent<Group_Scripts>().Group_Name_Text;
            t_Struct_group.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[0] + " " + NameGroupS;
            // HealthOld serves as the slider maximum; Update keeps moving the value afterwards.
            Health_structure.maxValue = Structure_informer.GetComponent<Tower_Scripts>().HealthOld;
            Health_structure.value = Structure_informer.GetComponent<Tower_Scripts>().Health;
            NoMySquadePanel.SetActive(false);
            Squade_Panel.SetActive(false);
            Panel_Structure.SetActive(true);
            Local_Panel.SetActive(false);
            // Remembering the structure panel here lets OpenLP show it again after it is hidden.
            Now_Panel = Panel_Structure;
            gameObject.GetComponent<Animator>().Play("Open_Left");
        }
    }
    //ремонт структуры
    public void RepeatTower()
    {
        // The price comes from MGC's Money, so it follows any reassignment of MGC by
        // Pres_BackToBasE. The health slider is not touched here; Update picks up the new value on
        // the next frame while the structure panel is active.
        if (Structure_informer && MGC.GetComponent<Group_Scripts>().Money >= 550)
        {
            // Repair always restores full health, at a flat cost of 550 no matter how much was
            // lost; a group that can't pay it gets no repair.
            Structure_informer.GetComponent<Tower_Scripts>().Health = Structure_informer.GetComponent<Tower_Scripts>().HealthOld;
            MGC.GetComponent<Group_Scripts>().Money -= 550;
        }
    }
    //Разрушить структуру
    public void DestroyTower()
    {
        if (Structure_informer)
        {
            // Destroy takes effect at the end of the frame. After that the Structure_informer
            // reference tests false, which stops Update and the other tower buttons from acting on
            // it until CloseLP clears it.
            Destroy(Structure_informer.gameObject);
            Press_Close_LeftPanel();
        }
    }
    //Создаем базу
    public void Press_MakeBase()
    {
        // A base can only be moved to the location the squad currently stands in (CollisionLocal),
        // and only when MGC's group already controls that location.
        if (Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal && Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().ControlPref == MGC.GetComponent<Group_Scripts>().Group_Name_Pref)
        {
            // The old base location is unmarked first, so that only one location carries this
            // group as BaseGroup; this requires Base_Local to be set already.
            MGC.GetComponent<Group_Scripts>().Base_Local.GetComponent<Local_Scripts>().BaseGroup = "";
            MGC.GetComponent<Group_Scripts>().Base_Local = Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.gameObject;
            Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().BaseGroup = MGC.GetComponent<Group_Scripts>().Group_Name_Pref;
            //Уведомление о строительстве базы
            if (GameObject.FindWithTag("Mes_Top") == null)
            {
                GameObject MP = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Top_Message, transform.position, Quaternion.identity) as GameObject;
                MP.GetComponent<PanelMessage_Scripts>().Silence = true;
                MP.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = "" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[209];
                MP.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = "" + Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().NameLocal;
            }
        }
    }
    //Создаем структуру
    public void PressMakeTower()
    {
        // Three gates must all pass: towers on the map below the cap, the squad not inside any
        // location (CollisionLocal null), and at least 3500 Money. For example, Money 4000 passes
        // and leaves 500, while Money 3499 does nothing.
        if (MS.GetComponent<Main_Scripts>().TowerOnMap < MS.GetComponent<Main_Scripts>().MaxTowerOnMap && Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal == null && MGC.GetComponent<Group_Scripts>().Money >= 3500)
        {
            // Payment is taken up front, and the same 3500 is handed to the builder as
            // CostConstuction.
            MGC.GetComponent<Group_Scripts>().Money -= 3500;
            // The builder spawns at the squad's first warrior, so Warriors[0] must exist.
            GameObject PFS = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Creater, Squade_Informer.GetComponent<Squade_Warrior>().Warriors[0].transform.position, Quaternion.identity) as GameObject;
            PFS.transform.SetParent(GameObject.Find("C_CNS").transform);
            // SetParent keeps the world transform by default, which can change the local scale
            // under C_CNS; resetting it to 1 undoes that.
            PFS.transform.localScale = new Vector2(1, 1);
            PFS.GetComponent<Structure_createor_Scripts>().IndexStructure = 0;
            PFS.GetComponent<Structure_createor_Scripts>().Squade_Teches = Squade_Informer;
            PFS.GetComponent<Structure_createor_Scripts>().CostConstuction = 3500;
            // The squad is halted and taken out of fights, and both its own and its first
            // warrior's CircleCollider2D are switched off; nothing in this class turns them back
            // on.
            Squade_Informer.GetComponent<Squade_Warrior>().Move_Stop();
            Squade_Informer.GetComponent<Squade_Warrior>().Fight_Stop();
            Squade_Informer.GetComponent<Squade_Warrior>().Warriors[0].GetComponent<CircleCollider2D>().enabled = false;
            Squade_Informer.GetComponent<CircleCollider2D>().enabled = false;
            Press_Close_LeftPanel();
        }
    }
    //Запускаем захват
    public void Press_HardZahvat()
    {
        // Capture needs the squad inside a location that is not already being captured and is not
        // held by MGC's group.
        if (Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal != null && !Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().Zahvat && Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().ControlPref != MGC.GetComponent<Group_Scripts>().Group_Name_Pref)
        {
            // The current owner prefix is read before Start_Zahvat is called, and it picks the
            // group that loses relation below; an unowned location gives an empty prefix.
            string PrefZahvat = Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().ControlPref;
            // The capturer is recorded as the squad's own group prefix, and the squad remembers
            // the location in LocalZahvat.
            Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().PrefNameGroupZahvatchik = Squade_Informer.GetComponent<Squade_Warrior>().Group_Pref;

            Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal.GetComponent<Local_Scripts>().Start_Zahvat(MS.GetComponent<Main_Scripts>().C_Frend);
            Squade_Informer.GetComponent<Squade_Warrior>().LocalZahvat = Squade_Informer.GetComponent<Squade_Warrior>().CollisionLocal;
            GameObject MHR = GameObject.Find(PrefZahvat + "_GC");
            // Starting a capture costs 250 relation with the owner's group, when it has one.
            if (MHR != null) { MS.GetComponent<Main_Scripts>().Relative_To_Bad(MGC, MHR, -250, false); }
        }
    }
    //------
    void Update()
    {
        // While the structure panel is up, the health slider follows the tower each frame, and the
        // panel closes once health is 0 or below.
        if (Panel_Structure.activeSelf && Structure_informer)
        {
            Health_structure.value = Structure_informer.GetComponent<Tower_Scripts>().Health;
            // Slider.value is clamped to the slider's range, so a negative Health reads as the
            // minimum here.
            if(Health_structure.value <= 0)
            {
                Press_Close_LeftPanel();
            }
        }
        // The health and radiation sliders follow the shown squad every frame.
        if (Squade_Panel.activeSelf == true && Squade_Informer)
        {
            SlidHealth.value = Squade_Informer.GetComponent<Squade_Warrior>().Health;
            slid_Rad.value = Squade_Informer.GetComponent<Squade_Warrior>().Radiation;
            // Auto-medication: with the toggle on and health under 75, one kit of each type the
            // squad still holds is used in the same frame, and this repeats on later frames while
            // health stays below 75. Example: health 60 with 2 RKIT, 1 BKIT and 0 YKIT uses one
            // RKIT and one BKIT now; if health is still under 75 next frame, the last RKIT goes.
            if (Akit && SlidHealth.value < 75)
            {
                if (Kol_Rkit > 0)
                {
                    Press_RKitFast();
                }
                if (Kol_Bkit > 0)
                {
                    Press_BKitFast();
                }
                if (Kol_Ykit > 0)
                {
                    Press_YKitFast();
                }
            }
        }
    }

    //возвращаемся на базу
    public void Pres_BackToBasE()
    {
        // MGC is overwritten with the shown squad's own group controller. It stays that way for
        // RepeatTower, PressMakeTower and the other Money users until Show_Local_Info reads it
        // back from Main_Scripts.
        MGC = GameObject.Find(Squade_Informer.GetComponent<Squade_Warrior>().Group_Pref + "_GC");
        // Nothing moves when the group has no Base_Local.
        if (Squade_Informer && MGC.GetComponent<Group_Scripts>().Base_Local)
        {
            // Only the squad's Mover transform is placed on the base location; its warriors are
            // not touched here.
            Squade_Informer.GetComponent<Squade_Warrior>().Mover.position = MGC.GetComponent<Group_Scripts>().Base_Local.transform.position;
        }
    }
    //кнопка автомедецинирования
    public void Press_Automed()
    {
        // Toggle: 0 becomes 1 and any other value becomes 0. Akit is flipped alongside because
        // Update reads Akit, not AutoMed.
        if (Squade_Informer.GetComponent<Squade_Warrior>().AutoMed == 0)
        {
            Squade_Informer.GetComponent<Squade_Warrior>().AutoMed = 1;
            I_check_Automed.sprite = Sp_Onn_Check;
            Akit = true;
        }
        else
        {
            Squade_Informer.GetComponent<Squade_Warrior>().AutoMed = 0;
            I_check_Automed.sprite = Sp_Off_check;
            Akit = false;
        }
    }
    //кнопка посылания сообшений
    public void Press_MessagedSend()
    {
        // Same toggle pattern for the squad's message flag, without a cached mirror field.
        if (Squade_Informer.GetComponent<Squade_Warrior>().Messagedsend == 0)
        {
            Squade_Informer.GetComponent<Squade_Warrior>().Messagedsend = 1;
            I_check_messagedsend.sprite = Sp_Onn_Check;
        }
        else
        {
            Squade_Informer.GetComponent<Squade_Warrior>().Messagedsend = 0;
            I_check_messagedsend.sprite = Sp_Off_check;
        }
    }
    //Применяем медецину
    public void Press_RKitFast()
    {
        // The cached Kol_Rkit, not the inventory, decides whether a kit is available. The kit's
        // effect is applied through the prefab's MedicalEquip_Scripts. Then the first inventory
        // slot whose name equals the prefab's name is cleared, and setting i to 1000 ends the loop
        // so only one slot is emptied.
        if (Kol_Rkit > 0)
        {
            Kol_Rkit--;
            RKIT_PFB.GetComponent<MedicalEquip_Scripts>().SquadeUseItem(Squade_Informer);
            t_RKIT.text = "" + Kol_Rkit;
            // Show_Info_Squade counts slots named "6_RKIT", so RKIT_PFB must carry that same name
            // for the removed slot to be one that was counted.
            for (int i = 0; i < Squade_Informer.GetComponent<Squade_Warrior>().InventArray.Length; i++)
            {
                if (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i] != null)
                {
                    if (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i].name == RKIT_PFB.name)
                    {
                        Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i] = null;
                        i = 1000;
                    }
                }
            }
        }
    }
    public void Press_BKitFast()
    {
        // Same flow as Press_RKitFast for the BKIT kind, which Show_Info_Squade counts as
        // "2_BKIT".
        if (Kol_Bkit > 0)
        {
            Kol_Bkit--;
            BKIT_PFB.GetComponent<MedicalEquip_Scripts>().SquadeUseItem(Squade_Informer);
            t_BKIT.text = "" + Kol_Bkit;
            for (int i = 0; i < Squade_Informer.GetComponent<Squade_Warrior>().InventArray.Length; i++)
            {
                if (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i] != null)
                {
                    if (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i].name == BKIT_PFB.name)
                    {
                        Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i] = null;
                        i = 1000;
                    }
                }
            }
        }
    }
    public void Press_YKitFast()
    {
        // Same flow as Press_RKitFast for the YKIT kind, which Show_Info_Squade counts as
        // "8_YKIT".
        if (Kol_Ykit > 0)
        {
            Kol_Ykit--;
            YKIT_PFB.GetComponent<MedicalEquip_Scripts>().SquadeUseItem(Squade_Informer);
            t_YKIT.text = "" + Kol_Ykit;
            for (int i = 0; i < Squade_Informer.GetComponent<Squade_Warrior>().InventArray.Length; i++)
            {
                if (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i] != null)
                {
                    if (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i].name == YKIT_PFB.name)
                    {
                        Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i] = null;
                        i = 1000;
                    }
                }
            }
        }
    }
    //нажали на инвенторий
    public void PressInvent()
    {
        // Opens the inventory window for the shown squad and closes this panel.
        if (Squade_Informer != null)
        {
            GameObject ItemInv = Instantiate(PrefabInvent, transform.position, Quaternion.identity) as GameObject;
            ItemInv.GetComponent<InventSquadePrefab_scripts>().SquadeInformer = Squade_Informer.gameObject;
            ItemInv.GetComponent<InventSquadePrefab_scripts>().RefreshInvent();
            Press_Close_LeftPanel();
            // A timeScale of 0 freezes scaled time, pausing movement and timed game logic while
            // the inventory is open; nothing in this class sets it back.
            Time.timeScale = 0;
        }
    }

    //Редактирования работы левой панели и функций
    //Открытие левой панели----------------
    public void OpenLP()
    {
        // Only the panel remembered in Now_Panel is re-activated. Its contents are not refilled,
        // so it shows whatever the last Show_ call wrote. The squad creator panel is closed as
        // well.
        if (Now_Panel)
        {
            Now_Panel.SetActive(true);
        }
        CreaterPanel.GetComponent<CreaterSquade_Scr>().Press_Close_Creater();
    }
    //Закрытие левой панели и сброс настроек
    public void CloseLP()
    {
        // The squad, other-squad and location panels are switched off directly; the structure
        // panel is hidden only through Now_Panel when it was the current one. Clearing the
        // informers stops Update's per-frame refreshes and makes later button presses that test
        // them do nothing.
        NoMySquadePanel.SetActive(false);
        Squade_Panel.SetActive(false);
        Local_Panel.SetActive(false);
        if (Now_Panel)
        {
            Now_Panel.SetActive(false);
        }
        Now_Panel = null;
        Squade_Informer = null;
        Local_Informer = null;
        Structure_informer = null;
    }
    //Выполенение квеста----
    public void Press_Done_Mision()
    {
        //проверка, если миссия выполнения и закончилась в своей базе и у групы есть отряд в локации
        if (MS.GetComponent<Main_Scripts>().MT_Class != 0 && MS.GetComponent<Main_Scripts>().MT_Group == Local_Informer.GetComponent<Local_Scripts>().BaseGroup && Local_Informer.GetComponent<Local_Scripts>().collSquadeMy)
        {
            // Reached only with an active mission (MT_Class not 0) given by the group whose base
            // this location is, and with collSquadeMy set; that squad's inventory supplies the
            // items.
            GameObject NeedSquade = Local_Informer.GetComponent<Local_Scripts>().collSquadeMy;
            string NeedClassItem = string.Empty;
            string NameMisText = string.Empty;
            int CountItem;
            //Смотрим, что является преметом нужным для задания. артефакт или квест.
            switch (MS.GetComponent<Main_Scripts>().MT_Class)
            {
                // MT_Class 1 asks for artifacts (tag "Art", matched on Artifact_Scripts.Index) and
                // 2 for quest items (tag "Quest", matched on ItemQuest_Scripts.IndexItem). Any
                // other value leaves the tag empty, so no slot matches.
                case 1://артефакт
                    NeedClassItem = "Art";
                    break;
                case 2://квест
                    NeedClassItem = "Quest";
                    break;
            }
            //получаем индекс квестового предмета или артефакта
            int IndexItemQ = MS.GetComponent<Main_Scripts>().MT_ItemIndex;
            int Kol_Item = MS.GetComponent<Main_Scripts>().MT_Item_Kol;
            //Проверка на колличество артефакта или квеста у группы
            CountItem = 0;
            // Matching items are removed as they are counted; if the total falls short they are
            // put back.
            GameObject[] InventBefore = (GameObject[])NeedSquade.GetComponent<Squade_Warrior>().InventArray.Clone();
            // Clone makes a shallow copy, so restoring puts the same item objects back. Example:
            // the mission wants 3 artifacts of one index and the squad holds 2. Both slots are
            // cleared while counting, the loop ends with CountItem 2, and the snapshot is copied
            // back. With 3 matching items, the third match completes the mission and the cleared
            // slots stay empty.
            for (int i = 0; i < NeedSquade.GetComponent<Squade_Warrior>().InventArray.Length; i++)
            {
                if (NeedSquade.GetComponent<Squade_Warrior>().InventArray[i] && NeedSquade.GetComponent<Squade_Warrior>().InventArray[i].tag == NeedClassItem)
                {
                    if (NeedClassItem == "Art" && NeedSquade.GetComponent<Squade_Warrior>().InventArray[i].GetComponent<Artifact_Scripts>().Index == IndexItemQ)
                    {
                        NeedSquade.GetComponent<Squade_Warrior>().InventArray[i] = null;
                        CountItem++;
                    }
                    if (NeedClassItem == "Quest" && NeedSquade.GetComponent<Squade_Warrior>().InventArray[i].GetComponent<ItemQuest_Scripts>().IndexItem == IndexItemQ)
                    {
                        NeedSquade.GetComponent<Squade_Warrior>().InventArray[i] = null;
                        CountItem++;
                    }
                    // The completion check sits inside the tag match, so it runs only right after
                    // a slot of the wanted tag. Once the count reaches Kol_Item, the rest of the
                    // inventory is left alone.
                    if (CountItem == Kol_Item)
                    {
                        //Прибовляем угравление
                        MGC.GetComponent<Group_Scripts>().Money += MS.GetComponent<Main_Scripts>().MT_Reward;
                        // Money after the reward is clamped to 0..150000; for example, 149000 plus
                        // a 5000 reward ends at 150000.
                        MGC.GetComponent<Group_Scripts>().Money = Mathf.Clamp(MGC.GetComponent<Group_Scripts>().Money, 0, 150000);
                        //Миссия выполнена
                        MS.GetComponent<Main_Scripts>().MisComplete += 1;
                        //Поднимаем репутацию
                        GameObject MHR = GameObject.Find(MS.GetComponent<Main_Scripts>().MT_Group + "_GC").gameObject;
                        // Completion raises relation by 100 in both directions, with each side's
                        // Relative array indexed by the other group's Group_Index.
                        if (MHR)
                        {
                            MHR.GetComponent<Group_Scripts>().Relative[MGC.GetComponent<Group_Scripts>().Group_Index] += 100;
                            MGC.GetComponent<Group_Scripts>().Relative[MHR.GetComponent<Group_Scripts>().Group_Index] += 100;
                        }
                        //Сбрасываем задание
                        MS.GetComponent<Main_Scripts>().MT_Group = string.Empty;
                        // Resetting MT_Class to 0 closes the entry test here and in
                        // CheckMissionFrend, so the same mission cannot be handed in twice.
                        MS.GetComponent<Main_Scripts>().MT_Class = 0;
                        MS.GetComponent<Main_Scripts>().MT_ItemIndex = 0;
                        MS.GetComponent<Main_Scripts>().MT_Item_Kol = 0;
                        MS.GetComponent<Main_Scripts>().MT_Reward = 0;
                        //Уведомление об выполнении квеста
                        if (GameObject.FindWithTag("Mes_Bot") == null)
                        {
                            GameObject MP = Instantiate(MS.GetComponent<Main_Scripts>().Prefab_Bot_Message, transform.position, Quaternion.identity) as GameObject;
                            MP.GetComponent<PanelMessage_Scripts>().Icon.sprite = MS.GetComponent<Main_Scripts>().Icon_New_Art;
                            MP.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[98];
                            MP.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[100];
                        }
                        // The panel and the hand-in prompt are closed, and i = 1000 ends the loop
                        // so no further items are taken.
                        Press_Close_LeftPanel();
                        FrendBase_MsPanel.SetActive(false);
                        i = 1000;
                    }
                }
            }
            // When the count falls short, the snapshot is copied back over the inventory, undoing
            // every removal made above.
            if (CountItem < Kol_Item)
            {
                InventBefore.CopyTo(NeedSquade.GetComponent<Squade_Warrior>().InventArray, 0);
            }
        }
    }
    //Проверка квеста, что можно его выполнить----------
    public void CheckMissionFrend(string NameMisText = "", string TagItem = "", int KolHave = 0)
    {
        // The hand-in prompt is hidden first and only shown again if the squad currently holds
        // enough items, so it never carries over from an earlier location.
        FrendBase_MsPanel.SetActive(false);
        //проверка, если миссия выполнения и закончилась в своей базе и у групы есть отряд в локации
        if (MS.GetComponent<Main_Scripts>().MT_Class != 0 && MS.GetComponent<Main_Scripts>().MT_Group == Local_Informer.GetComponent<Local_Scripts>().BaseGroup && Local_Informer.GetComponent<Local_Scripts>().collSquadeMy)
        {
            // Same entry test and item matching as Press_Done_Mision, but items are only counted,
            // never removed. NameMisText and TagItem are overwritten for classes 1 and 2, so their
            // defaults matter only for other class values, and KolHave starts from the caller's
            // value.
            GameObject NeedSquade = Local_Informer.GetComponent<Local_Scripts>().collSquadeMy;
            //Смотрим, что является преметом нужным для задания. артефакт или квест.
            switch (MS.GetComponent<Main_Scripts>().MT_Class)
            {
                case 1://артефакт
                    TagItem = "Art";
                    NameMisText = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[228] + " \n" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[98];
                    break;
                case 2://квест
                    TagItem = "Quest";
                    NameMisText = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[235] + " \n" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[98];
                    break;
            }
            //получаем индекс квестового предмета или артефакта
            int IndexItemQ = MS.GetComponent<Main_Scripts>().MT_ItemIndex;
            int Kol_Item = MS.GetComponent<Main_Scripts>().MT_Item_Kol;
            //Проверка на колличество артефакта или квеста у группы
            for (int i = 0; i < NeedSquade.GetComponent<Squade_Warrior>().InventArray.Length; i++)
            {
                if (NeedSquade.GetComponent<Squade_Warrior>().InventArray[i] && NeedSquade.GetComponent<Squade_Warrior>().InventArray[i].tag == TagItem)
                {
                    if (TagItem == "Art" && NeedSquade.GetComponent<Squade_Warrior>().InventArray[i].GetComponent<Artifact_Scripts>().Index == IndexItemQ)
                    {
                        KolHave++;
                    }
                    if (TagItem == "Quest" && NeedSquade.GetComponent<Squade_Warrior>().InventArray[i].GetComponent<ItemQuest_Scripts>().IndexItem == IndexItemQ)
                    {
                        KolHave++;
                    }
                    // Once the count reaches Kol_Item, the prompt text and button label are set
                    // and FrendBase_MsPanel is shown; further matches just repeat the same
                    // assignments.
                    if (KolHave >= Kol_Item)
                    {
                        t_PF_Compl_text.text = NameMisText;
                        t_but_done.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[233];
                        FrendBase_MsPanel.SetActive(true);
                    }
                }
            }
        }
    }
    //Show_Local_Info------Показать информацию о локации-------------

    public void Show_Local_Info()
    {
        // The sub-panels are switched and Now_Panel is set before the null check, so with no
        // Local_Informer the location panel is activated but neither animated open nor filled.
        NoMySquadePanel.SetActive(false);
        Squade_Panel.SetActive(false);
        Panel_Structure.SetActive(false);
        Local_Panel.SetActive(true);
        Now_Panel = Local_Panel;
        // MGC is re-read from Main_Scripts here, which undoes any reassignment made by
        // Pres_BackToBasE.
        MGC = MS.GetComponent<Main_Scripts>().MGC;
        if (Local_Informer != null)
        {
            gameObject.GetComponent<Animator>().Play("Open_Left");
            if (Local_Informer.tag == "Local")
            {
                // Ownership picks exactly one view. The own-group view is used when ControlPref
                // equals text_NameGroupThis_Pref; another owner gets the friendly or enemy view;
                // no owner gets the neutral view. The monster view is used only for lairs below.
                if (Local_Informer.GetComponent<Local_Scripts>().ControlPref == MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref)
                {
                    mylocalpan.SetActive(true);
                    neutrallocal.SetActive(false);
                    enemylocal.SetActive(false);
                    frendlocal.SetActive(false);
                    monsterlocal.SetActive(false);
                }
                else if (Local_Informer.GetComponent<Local_Scripts>().ControlPref != "")
                {
                    GameObject GC1 = GameObject.Find(Local_Informer.GetComponent<Local_Scripts>().ControlPref + "_GC");
                    // The owner's relation toward MGC's group decides friend or enemy: only values
                    // strictly above -2500 are friendly, so -2499 shows the friendly view and
                    // -2500 the enemy one. Only the friendly view checks for a mission hand-in.
                    if (GC1.GetComponent<Group_Scripts>().Relative[MGC.GetComponent<Group_Scripts>().Group_Index] > -2500)
                    {
                        mylocalpan.SetActive(false);
                        neutrallocal.SetActive(false);
                        enemylocal.SetActive(false);
                        frendlocal.SetActive(true);
                        monsterlocal.SetActive(false);
                        CheckMissionFrend();
                    }
                    else
                    {
                        mylocalpan.SetActive(false);
                        neutrallocal.SetActive(false);
                        enemylocal.SetActive(true);
                        frendlocal.SetActive(false);
                        monsterlocal.SetActive(false);
                    }
                }
                else
                {
                    mylocalpan.SetActive(false);
                    neutrallocal.SetActive(true);
                    enemylocal.SetActive(false);
                    frendlocal.SetActive(false);
                    monsterlocal.SetActive(false);
                }
                //Показываем название локации
                t_NameLocal.text = Local_Informer.GetComponent<Local_Scripts>().NameLocal;
                //Показываем принадлежность к группе
                if (Local_Informer.GetComponent<Local_Scripts>().BaseGroup != "")
                {
                    // A base location uses Event_Text[59] plus a space before ControlName, a
                    // location that is only controlled uses [60] with no space, and an unowned one
                    // uses [62].
                    t_ClassLocal.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[59] + " " + Local_Informer.GetComponent<Local_Scripts>().ControlName;
                }
                else if (Local_Informer.GetComponent<Local_Scripts>().ControlPref != "")
                {
                    t_ClassLocal.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[60] + "" + Local_Informer.GetComponent<Local_Scripts>().ControlName;
                }
                else
                {
                    t_ClassLocal.text = "" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[62];
                }
            }
            if (Local_Informer.tag == "Logovo")
            {
                mylocalpan.SetActive(false);
                neutrallocal.SetActive(false);
                enemylocal.SetActive(false);
                frendlocal.SetActive(false);
                monsterlocal.SetActive(true);
                // Lairs show their health on a slider whose maximum is not set here, followed by a
                // list of their monsters.
                HealthLogovo.value = Local_Informer.GetComponent<Monster_Local_Scripts>().HealthLogovo;
                t_NameLocal.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[160];
                t_ClassLocal.text = "";
                t_monsterinfoDescr.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[161] + " \n";
                // Each monster prefab's name and icon are read from its child "Warrior_0" through
                // the MonsterNPC_Scripts on MonsterWarrior_Scripts.Core. MonsterArrayIcon is
                // indexed in step with MosterPrefabArray, so it needs at least as many entries,
                // and null prefab slots leave their icon untouched.
                for (int i = 0; i < Local_Informer.GetComponent<Monster_Local_Scripts>().MosterPrefabArray.Length; i++)
                {
                    if (Local_Informer.GetComponent<Monster_Local_Scripts>().MosterPrefabArray[i] != null)
                    {
                        MonsterArrayIcon[i].enabled = true;
                        MonsterArrayIcon[i].sprite = Local_Informer.GetComponent<Monster_Local_Scripts>().MosterPrefabArray[i].transform.FindChild("Warrior_0").gameObject.GetComponent<MonsterWarrior_Scripts>().Core.GetComponent<MonsterNPC_Scripts>().IconMonster;
                        t_monsterinfoDescr.text += Local_Informer.GetComponent<Monster_Local_Scripts>().MosterPrefabArray[i].transform.FindChild("Warrior_0").GetComponent<MonsterWarrior_Scripts>().Core.gameObject.GetComponent<MonsterNPC_Scripts>().NameMonster + " \n";
                    }
                }
            }
        }
    }

    //---------

    //Show_Info_Squade-----Информация о выбраном отряде--------
    public void Show_Info_Squade()
    {
        NoMySquadePanel.SetActive(false);
        Squade_Panel.SetActive(true);
        Local_Panel.SetActive(false);
        Panel_Structure.SetActive(false);
        Now_Panel = Squade_Panel;
        if (Squade_Informer != null)
        {
            // ArtFind_Skills 0 selects Event_Text[133], and any other value selects [132].
            if (Squade_Informer.GetComponent<Squade_Warrior>().ArtFind_Skills == 0)
            {
                t_skillartfind.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[133];
            }
            else
            {
                t_skillartfind.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[132];
            }

            // Only the squad with Index_Squade 0 gets the tech buttons (base and outpost) and a
            // fresh tower count in the outpost label.
            if (Squade_Informer.GetComponent<Squade_Warrior>().Index_Squade == 0)
            {
                PanelTechesButton.SetActive(true);
                t_but_outpost.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[208] + ": " + MS.GetComponent<Main_Scripts>().TowerOnMap + "/" + MS.GetComponent<Main_Scripts>().MaxTowerOnMap;
            }
            else
            {
                PanelTechesButton.SetActive(false);
            }
            //автомедецина
            if (Squade_Informer.GetComponent<Squade_Warrior>().AutoMed == 1)
            {
                // Akit is resynced from the newly shown squad, so Update's auto-medication follows
                // that squad's own setting.
                I_check_Automed.sprite = Sp_Onn_Check;
                Akit = true;
            }
            else
            {
                I_check_Automed.sprite = Sp_Off_check;
                Akit = false;
            }
            //Отправка сообщений
            if (Squade_Informer.GetComponent<Squade_Warrior>().Messagedsend == 1)
            {
                I_check_messagedsend.sprite = Sp_Onn_Check;
            }
            else
            {
                I_check_messagedsend.sprite = Sp_Off_check;
            }
            // Kit counts are rebuilt from scratch by slot name. The names "6_RKIT", "2_BKIT" and
            // "8_YKIT" must match the kit prefabs' names used by the Press_*KitFast removal.
            Kol_Rkit = 0;
            Kol_Bkit = 0;
            Kol_Ykit = 0;
            for (int i = 0; i < Squade_Informer.GetComponent<Squade_Warrior>().InventArray.Length; i++)
            {
                if (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i] != null)
                {
                    switch (Squade_Informer.GetComponent<Squade_Warrior>().InventArray[i].name)
                    {
                        case "6_RKIT":
                            Kol_Rkit += 1;
                            break;
                        case "2_BKIT":
                            Kol_Bkit += 1;
                            break;
                        case "8_YKIT":
                            Kol_Ykit += 1;
                            break;
                    }
                }
            }

            // The icon comes from the squad's own group controller, indexed by Index_Squade, so
            // squads of any group get their own icon.
            AGC = GameObject.Find(Squade_Informer.GetComponent<Squade_Warrior>().Group_Pref + "_GC");
            gameObject.GetComponent<Animator>().Play("Open_Left");
            i_SI_IconSquade.sprite = AGC.GetComponent<Group_Scripts>().MySquadeIcon[Squade_Informer.GetComponent<Squade_Warrior>().Index_Squade];
            t_SI_Group.text = "" + Squade_Informer.GetComponent<Squade_Warrior>().Group_Text + ": " + Squade_Informer.GetComponent<Squade_Warrior>().Squade_Classs;
            t_RKIT.text = "" + Kol_Rkit;
            t_BKIT.text = "" + Kol_Bkit;
            t_YKIT.text = "" + Kol_Ykit;
            // OldHealth serves as the slider maximum; Update then moves the value each frame.
            SlidHealth.maxValue = Squade_Informer.GetComponent<Squade_Warrior>().OldHealth;
            SlidHealth.value = Squade_Informer.GetComponent<Squade_Warrior>().Health;
        }
    }
    //---------
    //Show_Info_NoMySquade-----Информация о не своих отряда--------
    public void Show_Info_NoMySquade()
    {
        // Same panel-switch pattern as Show_Info_Squade, for squads shown without the own-squad
        // controls.
        NoMySquadePanel.SetActive(true);
        Squade_Panel.SetActive(false);
        Local_Panel.SetActive(false);
        Panel_Structure.SetActive(false);
        Now_Panel = NoMySquadePanel;
        if (Squade_Informer != null)
        {
            AGC = GameObject.Find(Squade_Informer.GetComponent<Squade_Warrior>().Group_Pref + "_GC");
            gameObject.GetComponent<Animator>().Play("Open_Left");
            I_NoMeinSquade.sprite = AGC.GetComponent<Group_Scripts>().MySquadeIcon[Squade_Informer.GetComponent<Squade_Warrior>().Index_Squade];
            string TxtClSq;
            // More than one active warrior selects the group wording ([79], and [77] with the
            // squad class); one or none selects the single wording ([78] and [72]).
            if (Squade_Informer.GetComponent<Squade_Warrior>().ActivWarrior > 1)
            {
                t_NameNomeinSquade.text = "" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[79];
                TxtClSq = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[77] + " " + Squade_Informer.GetComponent<Squade_Warrior>().Squade_Classs;
            }
            else
            {
                t_NameNomeinSquade.text = "" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[78];
                TxtClSq = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[72];
            }
            t_GroupNoMeinSquade.text = "" + Squade_Informer.GetComponent<Squade_Warrior>().Group_Text;
            //Name_Weapon_Inf
            string TxtWpSq = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[74] + Squade_Informer.GetComponent<Squade_Warrior>().Weapon.GetComponent<WeaponScripts>().Name_Weapon;
            string TxtArSq = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[76] + Squade_Informer.GetComponent<Squade_Warrior>().Armore.GetComponent<ArmoreScripts>().Name_Armore;
            t_descrNomein.text = TxtClSq + ". " + TxtWpSq + ". " + TxtArSq + ".";
        }
    }
    //---------

    //Press_Close_LeftPanel
    public void Press_Close_LeftPanel()
    {
        // Only the close animation is started. The sub-panels and informers stay as they are until
        // CloseLP runs, so Update keeps refreshing in the meantime.
        gameObject.GetComponent<Animator>().Play("Close_Left");
    }
}
