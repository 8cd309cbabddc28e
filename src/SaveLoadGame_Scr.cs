/*
 * Restores a saved game into the scene when the component wakes, and writes the scene back to a
 * binary save file on request. Awake picks the language asset and finds the main and items
 * objects. Load_Game then deserializes the save list and takes its last entry as
 * SaveClasses.current. It applies the map and group chosen in player preferences, calls
 * LoadLanguage, instantiates the matching map prefab, and rebuilds groups, squads and the objects
 * tagged Secret, Local, Logovo, Tower, Troop and Anomal from the saved map record. SaveGame walks
 * the same tagged objects, copies their fields into a fresh map record and serializes the whole
 * list. Saved entries and scene objects are paired by array position, and each item is stored as a
 * tag plus an index into an ItemsScripts array.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Xml;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Fields are wired in the Inspector (prefabs, item and group arrays, UI texts) or found at
/// runtime. SaveList is static, so the loaded list is shared by every instance and outlives a scene
/// reload.
/// </summary>
public class SaveLoadGame_Scr : MonoBehaviour
{

    /// <summary>
    /// Appended straight onto Application.persistentDataPath, so the leading slash supplies the
    /// separator. The concatenation gives "/SysfileWarGroups3.dg", and both Load_Game and SaveGame
    /// use it.
    /// </summary>
    private string FilePath = "/SysfileWarGroups"+"3.dg";

    /// <summary>
    /// Instantiated by Load_Game for each saved squad whose Defence is not 1. PrefabDefence_Squade
    /// is used when Defence is 1.
    /// </summary>
    public GameObject Prefab_Squade;
    /// <summary>
    /// Its ItemsScripts arrays turn a saved tag and index back into item objects. LoadLanguage
    /// instead uses ItemsPack, which is found by the Items tag.
    /// </summary>
    public GameObject ItemsGo;
    public GameObject PrefabDefence_Squade;

    /// <summary>
    /// Matched by GameObject name against the W3_Map preference. The position of the match also
    /// selects the entry read from SaveClasses.current.MapArray.
    /// </summary>
    public GameObject[] Prb_Maps;
    /// <summary>
    /// Index a here pairs with GroupsArray[a] in the save and with the Group_a attribute in the
    /// language file. Index 7 reads its squad names from the monster element.
    /// </summary>
    public GameObject[] Group_Class;
    /// <summary>
    /// Filled by Load_Game from the Local tag once the map exists, then reused by SaveGame.
    /// SaveGame therefore depends on Load_Game having run first.
    /// </summary>
    public GameObject[] LocalAll;
    /// <summary>
    /// Each entry needs a Warrior_0 child whose MonsterWarrior_Scripts core carries the
    /// MonsterNPC_Scripts that receives the localized name.
    /// </summary>
    public GameObject[] Array_Monster;
    GameObject[] LogovoArray;

    /// <summary>
    /// Overwritten by LoadLanguage from the MapName_ attributes. MapIndex selects the entry shown
    /// as the current location name.
    /// </summary>
    public string[] Name_Maps;

    GameObject C_MAPS;
    string Name_Map_Text;
    string Name_Group_Text;

    string NameMap;
    string NameGroup;

    /// <summary>
    /// Both are read from preferences by Load_Game. GroupIndex 7 makes LoadLanguage also apply the
    /// monster squad names. MapIndex picks the localized map name, the record SaveGame replaces and
    /// the record several restore steps read.
    /// </summary>
    public int GroupIndex;
    public int MapIndex;

    /// <summary>
    /// The whole list is serialized on every save. Load_Game keeps only the last deserialized
    /// element as SaveClasses.current.
    /// </summary>
    public static List<SaveClasses> SaveList = new List<SaveClasses>();

    XmlTextReader reader;
    public TextAsset WG_Text_Rus;
    public TextAsset WG_Text_Eng;
    /// <summary>
    /// Holds one of the two language assets, chosen in Awake. Every XML read in this class parses
    /// its text from the beginning.
    /// </summary>
    public TextAsset WG_Text;

    GameObject MS;
    GameObject ItemsPack;

    /// <summary>
    /// Slots 0 to 3 get class squad names from the language file. Slots from 4 on get the player
    /// group's NameSquadeText entries. LoadLanguage writes descriptions up to slot 6, and Load_Game
    /// gives every slot the icon at the same index in the player group's MySquadeIcon.
    /// </summary>
    public GameObject[] Warrior_SquadeAll;
    /// <summary>
    /// Filled from GameEvent_0 onward. LoadLanguage reads entries 63 to 71, so the array needs at
    /// least 72 entries.
    /// </summary>
    public string[] Event_Text;

    GameObject[] LocArrat;
    public Text t_lp_but_automed;
    public Text t_lp_but_Mesager;
    public Text t_lp_but_tobase;
    public Text t_lp_but_zahvatfrend;

    GameObject[] Arrayscret;

    /// <summary>
    /// When true at save time, group money, level, masters, kills and relations are written.
    /// SaveGame also sets it when the W3_TGFP preference exists, and clears it once those values
    /// are written.
    /// </summary>
    public bool SGC;

    /// <summary>
    /// The language must be chosen before Load_Game, because LoadLanguage parses WG_Text. MS and
    /// ItemsPack must also be found first, since both calls dereference them without checks.
    /// </summary>
    private void Awake()
    {
        // GetString returns an empty string for a missing key. Any value other than Rus, including
        // no value at all, therefore selects English.
        if(PlayerPrefs.GetString("W3_Language") == "Rus")
        {
            WG_Text = WG_Text_Rus;
        }
        else
        {
            WG_Text = WG_Text_Eng;
        }

        MS = GameObject.Find("MS");
        ItemsPack = GameObject.FindWithTag("Items");

        Load_Game();
    }

    public GameObject creatorSquade;
    /// <summary>
    /// Runs at the start of both Load_Game and SaveGame. Nothing happens unless the creator's
    /// Created flag is set; otherwise the cancel steps run from 4 down to 0, then Press_Cancel_Now.
    /// </summary>
    public void CancelCreater()
    {
        if(creatorSquade.GetComponent<CreaterSquade_Scr>().Created)
        {
            creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_4();
            creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_3();
            creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_2();
            creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_1();
            creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_0();
            creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_Now();
        }
    }

    /// <summary>
    /// Copies localized strings from WG_Text into item, monster, map, event, squad and group
    /// objects. Most blocks reparse the whole XML once per array index and, on every node whose
    /// name matches, read the attribute for that index. GetAttribute returns null when the
    /// attribute is absent, so a missing key leaves null text. When a name matches several nodes,
    /// the last one read wins.
    /// </summary>
    public void LoadLanguage()
    {
        for (int i = 0; i < ItemsPack.GetComponent<ItemsScripts>().QuestArray.Length; i++)
        {
            // A new reader starts at the top of the text for each index. For i = 3 the stored
            // value is attribute QItem_3 of the last QuestName node read.
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "QuestName")
                {
                    ItemsPack.GetComponent<ItemsScripts>().QuestArray[i].GetComponent<ItemQuest_Scripts>().NameItem = reader.GetAttribute("QItem_" + i);
                }
            }
        }

        for (int i = 0; i < ItemsPack.GetComponent<ItemsScripts>().WeaponArray.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "WeaponName")
                {
                    ItemsPack.GetComponent<ItemsScripts>().WeaponArray[i].GetComponent<WeaponScripts>().Name_Weapon = reader.GetAttribute("WItem_" + i);
                }
            }
        }

        for (int i = 0; i < ItemsPack.GetComponent<ItemsScripts>().ArmoreArray.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "ArmoreName")
                {
                    ItemsPack.GetComponent<ItemsScripts>().ArmoreArray[i].GetComponent<ArmoreScripts>().Name_Armore = reader.GetAttribute("AItem_" + i);
                }
            }
        }

        for (int i = 0; i < Array_Monster.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "MonsterbotName_Text")
                {
                    // Attribute MonsterbotName_i names monster i through the core of its Warrior_0
                    // child.
                    Array_Monster[i].transform.FindChild("Warrior_0").gameObject.GetComponent<MonsterWarrior_Scripts>().Core.GetComponent<MonsterNPC_Scripts>().NameMonster = reader.GetAttribute("MonsterbotName_" + i);                 
                }
            }
        }

        for (int i = 0; i < ItemsPack.GetComponent<ItemsScripts>().MedicArray.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "MedicName")
                {
                    // Medical items take a name (MItem_i) and a description (MDItem_i) from the
                    // same node.
                    ItemsPack.GetComponent<ItemsScripts>().MedicArray[i].GetComponent<MedicalEquip_Scripts>().NameMedicament = reader.GetAttribute("MItem_" + i);
                    ItemsPack.GetComponent<ItemsScripts>().MedicArray[i].GetComponent<MedicalEquip_Scripts>().Descript_Medic = reader.GetAttribute("MDItem_" + i);
                }
            }
        }

        for (int i = 0; i < ItemsPack.GetComponent<ItemsScripts>().ArtifactArray.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "ArtifactName")
                {
                    ItemsPack.GetComponent<ItemsScripts>().ArtifactArray[i].GetComponent<Artifact_Scripts>().Name_Art = reader.GetAttribute("Artifact_" + i);
                }
            }
        }

        for (int i = 0; i < ItemsPack.GetComponent<ItemsScripts>().DetectorIcon.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "DetectorName")
                {
                    ItemsPack.GetComponent<ItemsScripts>().DetectorIcon[i].GetComponent<DetectorItemScr>().TextNameDetector = reader.GetAttribute("DItem_" + i);
                    // Detectors likewise take a name from DItem_i and a description from DDItem_i.
                    ItemsPack.GetComponent<ItemsScripts>().DetectorIcon[i].GetComponent<DetectorItemScr>().TextDescDetector = reader.GetAttribute("DDItem_" + i);
                }
            }
        }

        for (int i = 0; i < Name_Maps.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "Map_Name_Text")
                {
                    Name_Maps[i] = reader.GetAttribute("MapName_" + i);
                }
            }
        }

        // This is a single pass rather than one per index. It must run before the group loop
        // below, because that loop reads Event_Text entries 63 to 71.
        reader = new XmlTextReader(new StringReader(WG_Text.text));
        while (reader.Read())
        {
            if (reader.Name == "Game_Event_Text")
            {
                // Every GameEvent_ attribute is read from the Game_Event_Text node, one per
                // Event_Text slot.
                for (int i = 0; i < Event_Text.Length; i++)
                {
                    Event_Text[i] = reader.GetAttribute("GameEvent_" + i);
                }
            }

            // Fills the four class squad slots. When GroupIndex is 7, the SquadeNameMonster_Text
            // branch writes the same slots too, and whichever of the two elements comes later in
            // the file keeps its values.
            if (reader.Name == "SquadeName_Text")
            {
                Warrior_SquadeAll[0].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_0");
                Warrior_SquadeAll[1].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_1");
                Warrior_SquadeAll[2].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_2");
                Warrior_SquadeAll[3].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_3");
            }

            if (GroupIndex == 7)
            {
                if (reader.Name == "SquadeNameMonster_Text")
                {
                    Warrior_SquadeAll[0].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_0");
                    Warrior_SquadeAll[1].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_1");
                    Warrior_SquadeAll[2].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_2");
                    Warrior_SquadeAll[3].GetComponent<SquadeUnitInfoScripts>().NameSquade = reader.GetAttribute("SquadeName_3");
                }
            }
        }

        for (int i = 0; i < Group_Class.Length; i++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "Group_Name_Text")
                {
                    Group_Class[i].GetComponent<Group_Scripts>().Group_Name_Text = reader.GetAttribute("Group_"+i);
                    // Group_Index is set to the array position whenever a Group_Name_Text node is
                    // read.
                    Group_Class[i].GetComponent<Group_Scripts>().Group_Index = i;
                }

                // Group 7 takes its class squad names from SquadeNameMonster_Text; every other
                // group takes them from SquadeName_Text. Both read attributes SquadeName_0 to
                // SquadeName_3.
                if (i != 7)
                {
                    if(reader.Name == "SquadeName_Text")
                    {
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[0] = reader.GetAttribute("SquadeName_0");
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[1] = reader.GetAttribute("SquadeName_1");
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[2] = reader.GetAttribute("SquadeName_2");
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[3] = reader.GetAttribute("SquadeName_3");
                    }
                }
                else if(i == 7)
                {
                    if (reader.Name == "SquadeNameMonster_Text")
                    {
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[0] = reader.GetAttribute("SquadeName_0");
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[1] = reader.GetAttribute("SquadeName_1");
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[2] = reader.GetAttribute("SquadeName_2");
                        Group_Class[i].GetComponent<Group_Scripts>().NameSquadeClass[3] = reader.GetAttribute("SquadeName_3");
                    }
                }
                // Attribute names combine the group index and the slot: for group 2, slot 0 reads
                // Master_Name_2_0.
                if (reader.Name == "MasterName_Text")
                {
                    Group_Class[i].GetComponent<Group_Scripts>().NameSquadeText[0] = reader.GetAttribute("Master_Name_"+i+"_0");
                    Group_Class[i].GetComponent<Group_Scripts>().NameSquadeText[1] = reader.GetAttribute("Master_Name_" + i + "_1");
                    Group_Class[i].GetComponent<Group_Scripts>().NameSquadeText[2] = reader.GetAttribute("Master_Name_" + i + "_2");
                }

                // These steps sit inside the node loop, so they run once for every XML node of
                // every group pass. The player group's NameSquadeText entries fill slots from 4
                // upward; with three names they land in slots 4, 5 and 6.
                int x = 4;
                for (int c = 0; c < MS.GetComponent<Main_Scripts>().MGC.GetComponent<Group_Scripts>().NameSquadeText.Length; c++)
                {
                    Warrior_SquadeAll[x].GetComponent<SquadeUnitInfoScripts>().NameSquade = MS.GetComponent<Main_Scripts>().MGC.GetComponent<Group_Scripts>().NameSquadeText[c];
                    x++;
                }

                // Descriptions come from fixed event indices. Slots 0 to 3 take entries 63 to 66,
                // and slots 4 to 6 all share entry 67.
                Warrior_SquadeAll[0].GetComponent<SquadeUnitInfoScripts>().DescrSquade = Event_Text[63];
                Warrior_SquadeAll[1].GetComponent<SquadeUnitInfoScripts>().DescrSquade = Event_Text[64];
                Warrior_SquadeAll[2].GetComponent<SquadeUnitInfoScripts>().DescrSquade = Event_Text[65];
                Warrior_SquadeAll[3].GetComponent<SquadeUnitInfoScripts>().DescrSquade = Event_Text[66];
                Warrior_SquadeAll[4].GetComponent<SquadeUnitInfoScripts>().DescrSquade = Event_Text[67];
                Warrior_SquadeAll[5].GetComponent<SquadeUnitInfoScripts>().DescrSquade = Event_Text[67];
                Warrior_SquadeAll[6].GetComponent<SquadeUnitInfoScripts>().DescrSquade = Event_Text[67];

                // The four button captions use event texts 68 to 71.
                t_lp_but_automed.text = Event_Text[68];
                t_lp_but_Mesager.text = Event_Text[69];
                t_lp_but_tobase.text = Event_Text[70];
                t_lp_but_zahvatfrend.text = Event_Text[71];
            }
        }

        // Replaces the group name Load_Game set earlier with the localized name of
        // Group_Class[GroupIndex]. GroupIndex must therefore be within that array.
        MS.GetComponent<Main_Scripts>().text_NameGroupThis = Group_Class[GroupIndex].GetComponent<Group_Scripts>().Group_Name_Text;
    }

    /// <summary>
    /// Order matters here. The preferences and MGC are set before LoadLanguage, which reads
    /// GroupIndex and MGC. The map prefab is instantiated before the tagged objects are searched,
    /// and the final refresh calls run after every saved value is in place.
    /// </summary>
    public void Load_Game()
    {
        CancelCreater();

        BinaryFormatter bf = new BinaryFormatter();
        // File.Open with FileMode.Open throws if the save file does not exist, and Deserialize
        // throws on data it cannot read. Neither exception is caught here.
        FileStream file = File.Open(Application.persistentDataPath + FilePath, FileMode.Open);
        SaveList = (List<SaveClasses>)bf.Deserialize(file);
        file.Close();

        // Leaves SaveClasses.current pointing at the last list element. An empty list leaves it as
        // it was.
        foreach (SaveClasses x in SaveList)
        {
            SaveClasses.current = x;
        }

        // W3_Map must equal a Prb_Maps prefab name, and W3_Group must name an object called group
        // plus _GC. GetInt returns 0 for missing index keys.
        NameMap = PlayerPrefs.GetString("W3_Map");
        NameGroup = PlayerPrefs.GetString("W3_Group");


        GroupIndex = PlayerPrefs.GetInt("W3_GroupIndex");
        MapIndex = PlayerPrefs.GetInt("W3_MapIndex");

        Name_Map_Text = Name_Maps[MapIndex];

        MS.GetComponent<Main_Scripts>().text_NameLocalThis_Pref = NameMap;
        MS.GetComponent<Main_Scripts>().text_NameGroupThis = Name_Group_Text;
        MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref = NameGroup;

        // Finds the player's group object by name with the _GC suffix and marks it as not a bot.
        // For group A the lookup is A_GC.
        MS.GetComponent<Main_Scripts>().MGC = GameObject.Find(NameGroup + "_GC");
        MS.GetComponent<Main_Scripts>().MGC.GetComponent<Group_Scripts>().Bot = false;

        // Mission and timer values are restored from the fields SaveGame writes under the same
        // pairings.
        MS.GetComponent<Main_Scripts>().BlowTime = SaveClasses.current.ToBlow;
        MS.GetComponent<Main_Scripts>().MT_Class = SaveClasses.current.TW_Class;
        MS.GetComponent<Main_Scripts>().MT_Reward = SaveClasses.current.TW_Award;
        MS.GetComponent<Main_Scripts>().MT_ItemIndex = SaveClasses.current.TW_ItemIndex;
        MS.GetComponent<Main_Scripts>().MT_Item_Kol = SaveClasses.current.TW_Kol;
        MS.GetComponent<Main_Scripts>().MT_Group = SaveClasses.current.TW_Group;

        LoadLanguage();

        // Index i serves both the prefab and the save: a match at Prb_Maps[2] reads
        // SaveClasses.current.MapArray[2]. Setting i to 100 at the end stops the loop after the
        // first match.
        for (int i = 0; i < Prb_Maps.Length; i++)
        {
            if (NameMap == Prb_Maps[i].name)
            {
                GameObject Insatnt_Map = Instantiate(Prb_Maps[i], transform.position, Quaternion.identity) as GameObject;
                // Needs a scene object named C_MAP. The instance is reparented under it and its
                // scale is reset to 1.
                Insatnt_Map.transform.SetParent(GameObject.Find("C_MAP").transform);
                Insatnt_Map.transform.localScale = new Vector3(1, 1, 1);

                MS.GetComponent<Main_Scripts>().text_NameLocalThis = Name_Maps[MapIndex];

                // Searched after instantiation, so the new map's Local objects are included.
                LocalAll = GameObject.FindGameObjectsWithTag("Local");


                // First equal to 0 marks a map never saved. SaveGame then writes a new record at
                // MapArray[MapIndex], built from the freshly instantiated scene, with First set to
                // 1.
                if (SaveClasses.current.MapArray[i].First == 0)
                {
                   SaveGame();
                }

                // Group data is applied from GroupsArray in the same order as Group_Class. Restart
                // runs between the scalar fields and the Relative copy. Relative is copied for as
                // many entries as the scene group holds.
                for (int a = 0; a < Group_Class.Length; a++)
                {
                    Group_Class[a].GetComponent<Group_Scripts>().Money = SaveClasses.current.GroupsArray[a].Money;
                    Group_Class[a].GetComponent<Group_Scripts>().SquadeonDefenceVal = SaveClasses.current.GroupsArray[a].SquadeOnDef;
                    Group_Class[a].GetComponent<Group_Scripts>().GroupLevel = SaveClasses.current.GroupsArray[a].GroupLevel;

                    Group_Class[a].GetComponent<Group_Scripts>().MasterArray[0] = SaveClasses.current.GroupsArray[a].M1;
                    Group_Class[a].GetComponent<Group_Scripts>().MasterArray[1] = SaveClasses.current.GroupsArray[a].M2;
                    Group_Class[a].GetComponent<Group_Scripts>().MasterArray[2] = SaveClasses.current.GroupsArray[a].M3;

                    Group_Class[a].GetComponent<Group_Scripts>().Kill = SaveClasses.current.GroupsArray[a].Kill;

                    Group_Class[a].GetComponent<Group_Scripts>().Restart();
                    for (int o = 0; o < Group_Class[a].GetComponent<Group_Scripts>().Relative.Length; o++)
                    {
                        Group_Class[a].GetComponent<Group_Scripts>().Relative[o] = SaveClasses.current.GroupsArray[a].Relative[o];
                    }
                }

                // Saved squads are packed from the start. The first entry whose NameGroup is the
                // string Null ends the loop by setting c to 1000.
                for (int c = 0; c < SaveClasses.current.MapArray[i].SquadeArray.Length; c++)
                {
                    if (SaveClasses.current.MapArray[i].SquadeArray[c].NameGroup != "Null")
                    {
                        GameObject Sq;

                        // Defence 1 selects the defence prefab; any other value uses the normal
                        // squad prefab. The saved X and Y place the squad object itself, which is
                        // then parented under C_NPC.
                        if (SaveClasses.current.MapArray[i].SquadeArray[c].Defence == 1)
                        {
                            Sq = Instantiate(PrefabDefence_Squade, new Vector2(SaveClasses.current.MapArray[i].SquadeArray[c].X,
                                SaveClasses.current.MapArray[i].SquadeArray[c].Y), Quaternion.identity) as GameObject;
                        }
                        else
                        {
                            Sq = Instantiate(Prefab_Squade, new Vector2(SaveClasses.current.MapArray[i].SquadeArray[c].X,
                                SaveClasses.current.MapArray[i].SquadeArray[c].Y), Quaternion.identity) as GameObject;
                        }

                        Sq.transform.SetParent(GameObject.Find("C_NPC").transform);
                        Sq.transform.localScale = new Vector2(1, 1);

                        // Every saved field goes onto the Squade_Warrior found on the Core of the
                        // Warrior_0 child, not onto the squad root.
                        GameObject warrior = Sq.transform.Find("Warrior_0").gameObject.GetComponent<WarriorScripts>().Core;

                        warrior.GetComponent<Squade_Warrior>().UP_A_Container = SaveClasses.current.MapArray[i].SquadeArray[c].UP_A_Container;
                        warrior.GetComponent<Squade_Warrior>().UP_A_Health = SaveClasses.current.MapArray[i].SquadeArray[c].UP_A_Health;
                        warrior.GetComponent<Squade_Warrior>().UP_A_RadResist = SaveClasses.current.MapArray[i].SquadeArray[c].UP_A_RadResist;
                        warrior.GetComponent<Squade_Warrior>().UP_W_Range = SaveClasses.current.MapArray[i].SquadeArray[c].UP_W_Range;
                        warrior.GetComponent<Squade_Warrior>().UP_W_Damage = SaveClasses.current.MapArray[i].SquadeArray[c].UP_W_Damage;
                        warrior.GetComponent<Squade_Warrior>().UP_W_ASpeed = SaveClasses.current.MapArray[i].SquadeArray[c].UP_W_ASpeed;
                        warrior.GetComponent<Squade_Warrior>().Group_Pref = SaveClasses.current.MapArray[i].SquadeArray[c].NameGroup;
                        warrior.GetComponent<Squade_Warrior>().SquadeDefence = SaveClasses.current.MapArray[i].SquadeArray[c].Defence;
                        warrior.GetComponent<Squade_Warrior>().Squade_Classs = SaveClasses.current.MapArray[i].SquadeArray[c].NameClass;
                        warrior.GetComponent<Squade_Warrior>().Index_Weapon = SaveClasses.current.MapArray[i].SquadeArray[c].Weapon_Index;
                        warrior.GetComponent<Squade_Warrior>().Index_Armore = SaveClasses.current.MapArray[i].SquadeArray[c].Armore_Index;
                        warrior.GetComponent<Squade_Warrior>().OldHealth = SaveClasses.current.MapArray[i].SquadeArray[c].OldHealth;
                        warrior.GetComponent<Squade_Warrior>().Radiation = SaveClasses.current.MapArray[i].SquadeArray[c].Radiation;
                        warrior.GetComponent<Squade_Warrior>().Hunger = SaveClasses.current.MapArray[i].SquadeArray[c].Hunger;
                        warrior.GetComponent<Squade_Warrior>().ActivWarrior = SaveClasses.current.MapArray[i].SquadeArray[c].ActiveWarrior;
                        warrior.GetComponent<Squade_Warrior>().MasterInt = SaveClasses.current.MapArray[i].SquadeArray[c].MasterInt;
                        warrior.GetComponent<Squade_Warrior>().Index_Squade = SaveClasses.current.MapArray[i].SquadeArray[c].SquadeIndex;
                        warrior.GetComponent<Squade_Warrior>().AutoMed = SaveClasses.current.MapArray[i].SquadeArray[c].AutoMed;
                        warrior.GetComponent<Squade_Warrior>().Messagedsend = SaveClasses.current.MapArray[i].SquadeArray[c].Messagedsend;
                        warrior.GetComponent<Squade_Warrior>().ArtFind_Skills = SaveClasses.current.MapArray[i].SquadeArray[c].ArtFind_Skills;
                        warrior.GetComponent<Squade_Warrior>().SppedMoveConst = SaveClasses.current.MapArray[i].SquadeArray[c].SpeedMoveConst;
                        warrior.GetComponent<Squade_Warrior>().LevelSquade = SaveClasses.current.MapArray[i].SquadeArray[c].SquadeLevel;
                        warrior.GetComponent<Squade_Warrior>().Expirence = SaveClasses.current.MapArray[i].SquadeArray[c].Expirence;

                        // ResetSquadeOne runs after the stats and indices are in place, and before
                        // the mover is positioned and Move_Start is called with false.
                        warrior.GetComponent<Squade_Warrior>().ResetSquadeOne();

                        // MX and MY are the mover's position, saved separately from the squad's
                        // own X and Y.
                        warrior.GetComponent<Squade_Warrior>().Mover.position = new Vector2(SaveClasses.current.MapArray[i].SquadeArray[c].MX, SaveClasses.current.MapArray[i].SquadeArray[c].MY);
                        warrior.GetComponent<Squade_Warrior>().Move_Start(false);                       

                        // With Group_Pref A and Squade_Classs 2, the object is renamed Squade_A_2.
                        Sq.name = "Squade_" + warrior.GetComponent<Squade_Warrior>().Group_Pref + "_" + warrior.GetComponent<Squade_Warrior>().Squade_Classs;

                        warrior.GetComponent<Squade_Warrior>().Artarray[0] = SaveClasses.current.MapArray[i].SquadeArray[c].A_0;
                        warrior.GetComponent<Squade_Warrior>().Artarray[1] = SaveClasses.current.MapArray[i].SquadeArray[c].A_1;
                        warrior.GetComponent<Squade_Warrior>().Artarray[2] = SaveClasses.current.MapArray[i].SquadeArray[c].A_2;
                        warrior.GetComponent<Squade_Warrior>().Artarray[3] = SaveClasses.current.MapArray[i].SquadeArray[c].A_3;

                        // Every slot is cleared first, so any slot past the saved items stays
                        // empty.
                        for (int a = 0; a < warrior.GetComponent<Squade_Warrior>().InventArray.Length; a++)
                        {
                            warrior.GetComponent<Squade_Warrior>().InventArray[a] = null;
                        }

                        // Saved entry a fills inventory slot a. SaveGame packs the entries, so the
                        // first Null tag ends the loop by setting a to 1000. Saved entries
                        // Medic/2, Art/5, Null give slot 0 MedicArray[2] and slot 1
                        // ArtifactArray[5]. A tag matching none of the four cases leaves its slot
                        // empty.
                        for (int a = 0; a < SaveClasses.current.MapArray[i].SquadeArray[c].InventItemArray.Length; a++)
                        {
                            if (SaveClasses.current.MapArray[i].SquadeArray[c].InventItemArray[a].TagItem != "Null")
                            {
                                string x = SaveClasses.current.MapArray[i].SquadeArray[c].InventItemArray[a].TagItem;
                                int z = SaveClasses.current.MapArray[i].SquadeArray[c].InventItemArray[a].IndexIteminArray;


                                switch (x)
                                {
                                    case "Detector":
                                        warrior.GetComponent<Squade_Warrior>().InventArray[a] = ItemsGo.GetComponent<ItemsScripts>().DetectorIcon[z];
                                        break;

                                    case "Medic":
                                        warrior.GetComponent<Squade_Warrior>().InventArray[a] = ItemsGo.GetComponent<ItemsScripts>().MedicArray[z];

                                        break;
                                    case "Art":
                                        warrior.GetComponent<Squade_Warrior>().InventArray[a] = ItemsGo.GetComponent<ItemsScripts>().ArtifactArray[z];

                                        break;
                                    case "Quest":
                                        warrior.GetComponent<Squade_Warrior>().InventArray[a] = ItemsGo.GetComponent<ItemsScripts>().QuestArray[z];
                                        break;
                                }

                                x = "Null";

                            }
                            else
                            {
                                a = 1000;
                            }
                        }
                        // Health is assigned after Refresh_Weapon_Armore, so the saved value
                        // stands over anything that call sets.
                        warrior.GetComponent<Squade_Warrior>().Refresh_Weapon_Armore();

                        warrior.GetComponent<Squade_Warrior>().Health = SaveClasses.current.MapArray[i].SquadeArray[c].Health;
                    }
                    else
                    {
                        c = 1000;
                    }

                }

                // All item slots of every Secret object are cleared before any are filled. Secret
                // object a is then paired with secretArray[a] by position.
                Arrayscret = GameObject.FindGameObjectsWithTag("Secret");

                for (int a = 0; a < Arrayscret.Length; a++)
                {
                    for (int c = 0; c < Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem.Length; c++)
                    {
                        Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c] = null;
                    }
                }

                for (int a = 0; a < Arrayscret.Length; a++)
                {
                    Arrayscret[a].GetComponent<Secret_Map_Scr>().Identific = SaveClasses.current.MapArray[i].secretArray[a].Identific;

                    for (int c = 0; c < SaveClasses.current.MapArray[i].secretArray[a].InventItemArray.Length; c++)
                    {
                        // Uses the same packing rule as squad inventories: the first Null tag ends
                        // the loop through c = 1000. reset runs after each item placed.
                        if (SaveClasses.current.MapArray[i].secretArray[a].InventItemArray[c].TagItem != "Null")
                        {
                            string x = SaveClasses.current.MapArray[i].secretArray[a].InventItemArray[c].TagItem;
                            int z = SaveClasses.current.MapArray[i].secretArray[a].InventItemArray[c].IndexIteminArray;


                            switch (x)
                            {
                                case "Detector":
                                    Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c] = ItemsGo.GetComponent<ItemsScripts>().DetectorIcon[z];
                                    break;

                                case "Medic":
                                    Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c] = ItemsGo.GetComponent<ItemsScripts>().MedicArray[z];

                                    break;
                                case "Art":
                                    Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c] = ItemsGo.GetComponent<ItemsScripts>().ArtifactArray[z];

                                    break;
                                case "Quest":
                                    Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c] = ItemsGo.GetComponent<ItemsScripts>().QuestArray[z];
                                    break;
                            }

                            x = "Null";
                            Arrayscret[a].GetComponent<Secret_Map_Scr>().reset();
                        }
                        else
                        {
                            c = 1000;
                        }
                    }
                }

                // Local objects pair with LocalArray by their position in the
                // FindGameObjectsWithTag result. A non-empty BaseGroup links the location back, as
                // its Base_Local, to the group object named BaseGroup plus _GC.
                for (int c = 0; c < LocalAll.Length; c++)
                {
                    LocalAll[c].GetComponent<Local_Scripts>().ControlPref = SaveClasses.current.MapArray[i].LocalArray[c].ControlPref;
                    LocalAll[c].GetComponent<Local_Scripts>().Identific = SaveClasses.current.MapArray[i].LocalArray[c].Identific;
                    LocalAll[c].GetComponent<Local_Scripts>().BaseGroup = SaveClasses.current.MapArray[i].LocalArray[c].BaseGroup;
                    if (LocalAll[c].GetComponent<Local_Scripts>().BaseGroup != string.Empty)
                    {
                        GameObject GroupsPref = GameObject.Find(LocalAll[c].GetComponent<Local_Scripts>().BaseGroup + "_GC");
                        GroupsPref.GetComponent<Group_Scripts>().Base_Local = LocalAll[c].gameObject;
                    }
                }

                LogovoArray = GameObject.FindGameObjectsWithTag("Logovo");

                for (int c = 0; c < LogovoArray.Length; c++)
                {
                    // Restores lair health, the live flag and the position, then calls reset once
                    // all three are set.
                    LogovoArray[c].GetComponent<Monster_Local_Scripts>().HealthLogovo = SaveClasses.current.MapArray[i].ArrayLogovo[c].Healthlogovo;
                    LogovoArray[c].GetComponent<Monster_Local_Scripts>().Live = SaveClasses.current.MapArray[i].ArrayLogovo[c].LogovoWork;
                    LogovoArray[c].transform.position = new Vector2(SaveClasses.current.MapArray[i].ArrayLogovo[c].Px, SaveClasses.current.MapArray[i].ArrayLogovo[c].Py);

                    LogovoArray[c].GetComponent<Monster_Local_Scripts>().reset();
                }

                for (int c = 0; c < SaveClasses.current.MapArray[i].ArrayStruct.Length; c++)
                {
                    // Only records with a non-zero OldHealth are rebuilt. Each goes through
                    // Main_Scripts.Create_Tower with its saved position, group, health and weapon
                    // index.
                    if (SaveClasses.current.MapArray[i].ArrayStruct[c].OldHealth != 0)
                    {
                        MS.GetComponent<Main_Scripts>().Create_Tower(new Vector2(SaveClasses.current.MapArray[i].ArrayStruct[c].XPos, SaveClasses.current.MapArray[i].ArrayStruct[c].YPos),
                            SaveClasses.current.MapArray[i].ArrayStruct[c].Group_Pref,
                            SaveClasses.current.MapArray[i].ArrayStruct[c].Health,
                            SaveClasses.current.MapArray[i].ArrayStruct[c].WeaponIndex);
                    }
                }

                GameObject[] Troops = GameObject.FindGameObjectsWithTag("Troop");

                for (int c = 0; c < Troops.Length; c++)
                {
                    // Refresh is called after each TroopIdentific assignment. Troops pair with
                    // ArrayTroop by search order.
                    Troops[c].GetComponent<LocalChangerArrowScripts>().TroopIdentific = SaveClasses.current.MapArray[i].ArrayTroop[c].TroopIdentific;
                    Troops[c].GetComponent<LocalChangerArrowScripts>().Refresh();
                }

                GameObject[] Anomal = GameObject.FindGameObjectsWithTag("Anomal");

                for (int c = 0; c < Anomal.Length; c++)
                {
                    // Each Anomal object gets its artifact count from the record at MapIndex,
                    // paired by search order.
                    Anomal[c].GetComponent<Anomalies_Scripts>().ArtHave = SaveClasses.current.MapArray[MapIndex].AnomalArray[c].ArtKol;
                }

                i = 100;
            }
        }

        // Runs for every slot in Warrior_SquadeAll, so the player group's MySquadeIcon needs at
        // least that many sprites.
        for(int i = 0; i < Warrior_SquadeAll.Length; i+=1)
        {
            Warrior_SquadeAll[i].GetComponent<Image>().sprite = MS.GetComponent<Main_Scripts>().MGC.GetComponent<Group_Scripts>().MySquadeIcon[i];
        }

        // A second pass over the Secret objects takes Identific from the record at MapIndex and
        // calls reset on each one, whether or not items were placed.
        Arrayscret = GameObject.FindGameObjectsWithTag("Secret");

        for (int c = 0; c < Arrayscret.Length; c++)
        {
            Arrayscret[c].GetComponent<Secret_Map_Scr>().Identific = SaveClasses.current.MapArray[MapIndex].secretArray[c].Identific;
            Arrayscret[c].GetComponent<Secret_Map_Scr>().reset();
        }

        LocArrat = GameObject.FindGameObjectsWithTag("Local");

        // Location names come from the element LocalName_ plus MapIndex and the attribute Local_
        // plus each location's IndexLocal. With MapIndex 1 and IndexLocal 4, the name is attribute
        // Local_4 of LocalName_1. The XML is reparsed once per location.
        for (int x = 0; x < LocArrat.Length; x++)
        {
            reader = new XmlTextReader(new StringReader(WG_Text.text));
            while (reader.Read())
            {
                if (reader.Name == "LocalName_"+ MapIndex)
                {
                    LocArrat[x].GetComponent<Local_Scripts>().NameLocal = reader.GetAttribute("Local_" + LocArrat[x].GetComponent<Local_Scripts>().IndexLocal);
                }
            }
        }

        // Groups, squads and locations are refreshed only after every saved value has been
        // applied, followed by the mission reload.
        for (int c = 0;c < Group_Class.Length; c++)
        {
           Group_Class[c].GetComponent<Group_Scripts>().Restart();
        }

        GameObject[] Sqarr = GameObject.FindGameObjectsWithTag("Squade");
        for (int c = 0; c < Sqarr.Length; c++)
        {
            Sqarr[c].GetComponent<Squade_Warrior>().RefreshColor();
        }
        for (int c = 0; c < LocalAll.Length; c++)
        {
            LocalAll[c].GetComponent<Local_Scripts>().RefreshLocal();
        }
        MS.GetComponent<Main_Scripts>().MissionLocalReload();

        // IUseTroop is used once: its value goes to CheckUseTroops and the key is deleted, so a
        // later load skips this step.
        if (PlayerPrefs.HasKey("IUseTroop"))
        {
            MS.GetComponent<Main_Scripts>().CheckUseTroops(PlayerPrefs.GetInt("IUseTroop"));
            PlayerPrefs.DeleteKey("IUseTroop");
        }
    }

    /// <summary>
    /// Rebuilds the current map's record from scene objects, then writes the whole SaveList. Each
    /// array in the new record is indexed by position in a tag search, so the load side must meet
    /// the same objects in the same order. It also relies on LocalAll, which Load_Game fills.
    /// </summary>
    public void SaveGame()
    {
        CancelCreater();

        SaveClasses.current = SaveClasses.current;

        // The map's record is replaced by a new MapScr_Class, so nothing from an earlier save of
        // this map carries over. First = 1 tells Load_Game that the map has been saved.
        SaveClasses.current.MapArray[MapIndex] = new MapScr_Class();

        SaveClasses.current.MapArray[MapIndex].First = 1;
        SaveClasses.current.MapArray[MapIndex].My = MS.GetComponent<Main_Scripts>().ThisSectormy;

        // These mission and timer fields live on SaveClasses.current itself rather than on the map
        // record, and are written on every save.
        SaveClasses.current.ToBlow = MS.GetComponent<Main_Scripts>().BlowTime;
        SaveClasses.current.TW_Class = MS.GetComponent<Main_Scripts>().MT_Class;
        SaveClasses.current.TW_Award = MS.GetComponent<Main_Scripts>().MT_Reward;
        SaveClasses.current.TW_ItemIndex = MS.GetComponent<Main_Scripts>().MT_ItemIndex;
        SaveClasses.current.TW_Kol = MS.GetComponent<Main_Scripts>().MT_Item_Kol;
        SaveClasses.current.TW_Group = MS.GetComponent<Main_Scripts>().MT_Group;

        // Squads are stored at index c in tag search order. The Squade tag must be on the object
        // that holds Squade_Warrior.
        GameObject[] Squades = GameObject.FindGameObjectsWithTag("Squade");

        for (int c = 0; c < Squades.Length; c++)
        {
            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].UP_A_Container = Squades[c].GetComponent<Squade_Warrior>().UP_A_Container;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].UP_A_Health = Squades[c].GetComponent<Squade_Warrior>().UP_A_Health;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].UP_A_RadResist = Squades[c].GetComponent<Squade_Warrior>().UP_A_RadResist;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].UP_W_Range = Squades[c].GetComponent<Squade_Warrior>().UP_W_Range;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].UP_W_Damage = Squades[c].GetComponent<Squade_Warrior>().UP_W_Damage;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].UP_W_ASpeed = Squades[c].GetComponent<Squade_Warrior>().UP_W_ASpeed;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].NameGroup = Squades[c].GetComponent<Squade_Warrior>().Group_Pref;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].NameClass = Squades[c].GetComponent<Squade_Warrior>().Squade_Classs;

            // X and Y come from the squad's own transform; MX and MY below come from its Mover,
            // matching the two positions Load_Game restores.
            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].X = Squades[c].transform.position.x;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Y = Squades[c].transform.position.y;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Weapon_Index = Squades[c].GetComponent<Squade_Warrior>().Index_Weapon;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Defence = Squades[c].GetComponent<Squade_Warrior>().SquadeDefence;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Armore_Index = Squades[c].GetComponent<Squade_Warrior>().Index_Armore;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].OldHealth = Squades[c].GetComponent<Squade_Warrior>().OldHealth;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Health = Squades[c].GetComponent<Squade_Warrior>().Health;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Radiation = Squades[c].GetComponent<Squade_Warrior>().Radiation;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Hunger = Squades[c].GetComponent<Squade_Warrior>().Hunger;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].SpeedMoveConst = Squades[c].GetComponent<Squade_Warrior>().SppedMoveConst;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].ActiveWarrior = Squades[c].GetComponent<Squade_Warrior>().ActivWarrior;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].MasterInt = Squades[c].GetComponent<Squade_Warrior>().MasterInt;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].ArtFind_Skills = Squades[c].GetComponent<Squade_Warrior>().ArtFind_Skills;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].AutoMed = Squades[c].GetComponent<Squade_Warrior>().AutoMed;
            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Messagedsend = Squades[c].GetComponent<Squade_Warrior>().Messagedsend;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].SquadeIndex = Squades[c].GetComponent<Squade_Warrior>().Index_Squade;
            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].SquadeLevel = Squades[c].GetComponent<Squade_Warrior>().LevelSquade;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].Expirence = Squades[c].GetComponent<Squade_Warrior>().Expirence;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].MX = Squades[c].GetComponent<Squade_Warrior>().Mover.transform.position.x;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].MY= Squades[c].GetComponent<Squade_Warrior>().Mover.transform.position.y;

            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].A_0= Squades[c].GetComponent<Squade_Warrior>().Artarray[0];
            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].A_1 = Squades[c].GetComponent<Squade_Warrior>().Artarray[1];
            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].A_2 = Squades[c].GetComponent<Squade_Warrior>().Artarray[2];
            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].A_3 = Squades[c].GetComponent<Squade_Warrior>().Artarray[3];


            // save_inv_index advances only on non-null slots, which packs items to the front of
            // InventItemArray. Slots null, Medic 2, null, Art 5 become entries 0 Medic/2 and 1
            // Art/5, matching Load_Game's stop at the first Null tag. The stored index field
            // differs by kind: Index_Item, Index or IndexItem.
            int save_inv_index = 0;
            for (int a = 0; a < Squades[c].GetComponent<Squade_Warrior>().InventArray.Length; a++)
            {
                if (Squades[c].GetComponent<Squade_Warrior>().InventArray[a] !=null)
                {
                    switch (Squades[c].GetComponent<Squade_Warrior>().InventArray[a].tag)
                    {
                        case "Detector":
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].TagItem = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].tag;
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].IndexIteminArray = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].GetComponent<DetectorItemScr>().Index_Item;
                            break;
                        case "Medic":
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].TagItem = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].tag;
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].IndexIteminArray = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].GetComponent<MedicalEquip_Scripts>().Index_Item;
                            break;
                        case "Art":
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].TagItem = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].tag;
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].IndexIteminArray = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].GetComponent<Artifact_Scripts>().Index;
                            break;
                        case "Quest":
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].TagItem = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].tag;
                            SaveClasses.current.MapArray[MapIndex].SquadeArray[c].InventItemArray[save_inv_index].IndexIteminArray = Squades[c].GetComponent<Squade_Warrior>().InventArray[a].GetComponent<ItemQuest_Scripts>().IndexItem;
                            break;
                    }
                    save_inv_index += 1;
                }
            }
        }

        for (int c = 0; c < LocalAll.Length; c++)
        {
            SaveClasses.current.MapArray[MapIndex].LocalArray[c].ControlPref = LocalAll[c].GetComponent<Local_Scripts>().ControlPref;
            SaveClasses.current.MapArray[MapIndex].LocalArray[c].Identific = LocalAll[c].GetComponent<Local_Scripts>().Identific;
            SaveClasses.current.MapArray[MapIndex].LocalArray[c].BaseGroup = LocalAll[c].GetComponent<Local_Scripts>().BaseGroup;
        }

        // AllLocal records how many Local objects were saved.
        SaveClasses.current.MapArray[MapIndex].AllLocal = LocalAll.Length;

        GameObject[] Troops = GameObject.FindGameObjectsWithTag("Troop");

        for (int c = 0; c < Troops.Length; c++)
        {
            SaveClasses.current.MapArray[MapIndex].ArrayTroop[c].TroopIdentific = Troops[c].GetComponent<LocalChangerArrowScripts>().TroopIdentific;
        }

        LogovoArray = GameObject.FindGameObjectsWithTag("Logovo");

        for (int c = 0; c < LogovoArray.Length; c++)
        {
            SaveClasses.current.MapArray[MapIndex].ArrayLogovo[c].LogovoWork = LogovoArray[c].GetComponent<Monster_Local_Scripts>().Live;
            SaveClasses.current.MapArray[MapIndex].ArrayLogovo[c].Healthlogovo = LogovoArray[c].GetComponent<Monster_Local_Scripts>().HealthLogovo;
            SaveClasses.current.MapArray[MapIndex].ArrayLogovo[c].Px = LogovoArray[c].transform.position.x;
            SaveClasses.current.MapArray[MapIndex].ArrayLogovo[c].Py = LogovoArray[c].transform.position.y;
        }

        // Every object tagged Tower is saved with its HealthOld as OldHealth. On load, only
        // records with a non-zero OldHealth are recreated.
        GameObject[] Towers = GameObject.FindGameObjectsWithTag("Tower");

        for (int c = 0; c < Towers.Length; c++)
        {
            SaveClasses.current.MapArray[MapIndex].ArrayStruct[c].Group_Pref = Towers[c].GetComponent<Tower_Scripts>().NameGroups_Pref;
            SaveClasses.current.MapArray[MapIndex].ArrayStruct[c].XPos = Towers[c].transform.position.x;
            SaveClasses.current.MapArray[MapIndex].ArrayStruct[c].YPos = Towers[c].transform.position.y;
            SaveClasses.current.MapArray[MapIndex].ArrayStruct[c].Health = Towers[c].GetComponent<Tower_Scripts>().Health;
            SaveClasses.current.MapArray[MapIndex].ArrayStruct[c].OldHealth = Towers[c].GetComponent<Tower_Scripts>().HealthOld;
            SaveClasses.current.MapArray[MapIndex].ArrayStruct[c].WeaponIndex = Towers[c].GetComponent<Tower_Scripts>().WeaponIndex;
        }

        GameObject[] Anomal = GameObject.FindGameObjectsWithTag("Anomal");

        for (int c = 0; c < Anomal.Length; c++)
        {
            SaveClasses.current.MapArray[MapIndex].AnomalArray[c].ArtKol = Anomal[c].GetComponent<Anomalies_Scripts>().ArtHave;
        }

        Arrayscret = GameObject.FindGameObjectsWithTag("Secret");

        // Secret items are packed the same way as squad inventories, with a separate counter for
        // each Secret object.
        for (int a = 0; a < Arrayscret.Length; a++)
        {
            SaveClasses.current.MapArray[MapIndex].secretArray[a].Identific = Arrayscret[a].GetComponent<Secret_Map_Scr>().Identific;
            int save_inv_index = 0;

            for (int c = 0; c < Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem.Length; c++)
            {
                if (Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c] != null)
                {
                    switch (Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].tag)
                    {
                        case "Detector":
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].TagItem = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].tag;
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].IndexIteminArray = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].GetComponent<DetectorItemScr>().Index_Item;
                            break;
                        case "Medic":
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].TagItem = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].tag;
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].IndexIteminArray = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].GetComponent<MedicalEquip_Scripts>().Index_Item;
                            break;
                        case "Art":
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].TagItem = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].tag;
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].IndexIteminArray = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].GetComponent<Artifact_Scripts>().Index;
                            break;
                        case "Quest":
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].TagItem = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].tag;
                            SaveClasses.current.MapArray[MapIndex].secretArray[a].InventItemArray[save_inv_index].IndexIteminArray = Arrayscret[a].GetComponent<Secret_Map_Scr>().ArraySecretItem[c].GetComponent<ItemQuest_Scripts>().IndexItem;
                            break;
                    }
                    save_inv_index += 1;
                }
            }
        }

        // The W3_TGFP preference forces group data into this save.
        if (PlayerPrefs.HasKey("W3_TGFP"))
        {
            SGC = true;
        }

        // Without SGC, GroupsArray keeps whatever values SaveClasses.current already holds.
        if (SGC)
        {
            for (int c = 0; c < Group_Class.Length; c++)
            {
                SaveClasses.current.GroupsArray[c].Money = Group_Class[c].GetComponent<Group_Scripts>().Money;

                SaveClasses.current.GroupsArray[c].SquadeOnDef = Group_Class[c].GetComponent<Group_Scripts>().SquadeonDefenceVal;

                SaveClasses.current.GroupsArray[c].GroupLevel = Group_Class[c].GetComponent<Group_Scripts>().GroupLevel;

                SaveClasses.current.GroupsArray[c].M1 = Group_Class[c].GetComponent<Group_Scripts>().MasterArray[0];
                SaveClasses.current.GroupsArray[c].M2 = Group_Class[c].GetComponent<Group_Scripts>().MasterArray[1];
                SaveClasses.current.GroupsArray[c].M3 = Group_Class[c].GetComponent<Group_Scripts>().MasterArray[2];

                SaveClasses.current.GroupsArray[c].Kill = Group_Class[c].GetComponent<Group_Scripts>().Kill;
                 
                for (int o = 0; o < Group_Class[c].GetComponent<Group_Scripts>().Relative.Length; o++)
                {
                    SaveClasses.current.GroupsArray[c].Relative[o] = Group_Class[c].GetComponent<Group_Scripts>().Relative[o];
                }
            }

            SGC = false;
        }

        // SaveClasses.current is appended to SaveList on each call, and the whole list is then
        // serialized.
        SaveList.Add(SaveClasses.current);

        BinaryFormatter bf = new BinaryFormatter();
        // File.Create makes the file or overwrites an existing one. BinaryFormatter needs
        // SaveClasses and the types it holds to be marked serializable.
        FileStream file = File.Create(Application.persistentDataPath + FilePath);
        bf.Serialize(file, SaveList);
        file.Close();
    }

    /// <summary>
    /// Time.timeScale is static and keeps its value across scene loads. It is set back to 1 before
    /// reloading the Game scene so that a time scale of 0 does not carry into the new scene.
    /// </summary>
    public void ReloadGame()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("Game");
    }
}
