/*
 * Drives the menu, global map, camera and campaign scripts through whole play sessions, building
 * each scene by hand from components and asserting on the texts, PlayerPrefs keys, save file and
 * spawned objects that result. The menu, global map and camera tests build their objects alone.
 * Every other test first calls Game(), which fills the shared fields ms, slv, free, enemy, locals
 * and squadPrefab, so Game() must run before any of those are read. Prefabs are parked under an
 * inactive holder, and their Instantiate copies are found by the "(Clone)" name that Copy looks
 * up. Frames.Run advances the scene, and Frames.Send delivers trigger and visibility messages by
 * name, so each assertion reflects the frames and messages sent before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class W3CoreTests : Scene
{
    /// <summary>
    /// Builds an active message panel whose GoldGetButton is a Text object. The new-game test uses
    /// it as the gold group's message, and Game() reuses it as the prefab for all three message
    /// kinds.
    /// </summary>
    static PanelMessage_Scripts MessagePrefab()
    {
        var panel = Fill(Build<PanelMessage_Scripts>("Message"));
        panel.GoldGetButton = Make<Text>("Gold").gameObject;
        panel.gameObject.SetActive(true);
        return panel;
    }

    // The copy that Instantiate made of a prefab.
    static T Copy<T>(T prefab) where T : Component { return GameObject.Find(prefab.name + "(Clone)").GetComponent<T>(); }

    /// <summary>
    /// A gold group refuses with a "blocked" message, a free group opens its info, and Start stores
    /// map, faction and skill and writes a save holding one map entry with First 0.
    /// </summary>
    [Fact]
    public void NewCampaignWritesAFreshSaveAndAsksForTheGameWhileGoldFactionsStayLocked()
    {
        // The three named AudioSource objects exist before the menu is activated.
        foreach (var n in new[] { "R_SX", "M_SX", "E_SX" }) Make<AudioSource>(n);
        var ui = Fill(Build<NewGame_MainScr>("NewGame", typeof(Animator)));
        // Both language fields get the same resource, so the asserted English texts come out
        // whichever one is read.
        ui.TA_EngLang = ui.TA_RusLang = Res("Text_Lang_Main_Game.xml");
        ui.MyAudio = new GameObject("Audio");
        ui.MyAudio.SetActive(false);
        ui.FrendIconContainer = new[] { Make<Image>("F0") };
        var changer = Fill(Make<SceneChangerScripta>("LoadMap"));
        ui.PrefabloadMap = changer.gameObject;
        var free = Fill(Build<NewGame_GroupScr>("G0", typeof(Image)));
        var gold = Fill(Build<NewGame_GroupScr>("G1", typeof(Image)));
        // Only the second group gets a GoldStatus and a message prefab; pressing it below leaves
        // Go_GheckGroups null and shows that message.
        gold.GoldStatus = 1000;
        var message = MessagePrefab();
        gold.PrefMessag = message.gameObject;
        // The free group offers index 0 "Map_0" and index 1 "Map_1". Press_Map_2 later picks the
        // second, so the stored map is "Map_1" with index 1 and the load text reads "Sector 2".
        free.Map_Index_1 = 0; free.Map_Index_2 = 1; free.Map_Prefs_1 = "Map_0"; free.Map_Prefs_2 = "Map_1";
        free.NameGroup_Pref = "Free"; gold.NameGroup_Pref = "Gold"; gold.Group_Index = 1;
        ui.AllGroups = new[] { free.gameObject, gold.gameObject };
        // UIMain is set on both groups before they are activated; the array is typed
        // MonoBehaviour, so a cast back is needed to reach UIMain.
        foreach (var g in new MonoBehaviour[] { free, gold }) { ((NewGame_GroupScr)g).UIMain = ui.gameObject; g.gameObject.SetActive(true); }
        ui.gameObject.SetActive(true);
        Frames.Run(2);
        Assert.Equal("Faction 1", free.NameGroup_text);
        Assert.Equal("Veteran", ui.t_vet.text);

        // The refused group must not become the checked group; the message copy is found by Copy
        // through its "(Clone)" name.
        gold.Pres();
        Assert.Null(ui.Go_GheckGroups);
        Assert.True(Copy(message).GoldShow);
        Assert.Contains("blocked", Copy(message).Tx_DescrMes.text);

        free.Pres();
        Assert.Equal("Show_Info", ui.GetComponent<Animator>().PlayedState);
        Assert.Equal("Faction: Faction 1", free.t_Info_nameGroup.text);
        ui.Press_Map_2();
        // Press_Veteran stores skill 2 under "W3_Skill". "Gold" stays unset because the gold group
        // was refused.
        ui.Press_Veteran();
        ui.Press_Start();
        Assert.Equal(("Map_1", "Free", 1, 2), (PlayerPrefs.GetString("W3_Map"), PlayerPrefs.GetString("W3_Group"), PlayerPrefs.GetInt("W3_MapIndex"), PlayerPrefs.GetInt("W3_Skill")));
        Assert.False(PlayerPrefs.HasKey("Gold"));
        // BinaryFormatter reads the save back as a List<SaveClasses>; Single() throws unless it
        // holds exactly one entry.
        using (var file = File.OpenRead(Application.persistentDataPath + "/SysfileWarGroups3.dg"))
            Assert.Equal(0, ((List<SaveClasses>)new BinaryFormatter().Deserialize(file)).Single().First);

        // instanceLoads instantiates the map loader; the copy, not the prefab, carries the scene
        // name and the sector text.
        ui.instanceLoads();
        var loader = Copy(changer);
        Assert.Equal(("Game", "Sector 2"), (loader.Scenename, loader.T_LoadText.text));
        loader.LoadScene();
        Assert.Equal("Game", SceneManager.Requested);
    }

    /// <summary>
    /// Seeds a save where sectors 0 and 1 are opened and sector 2 is not, then checks owner counts,
    /// explored and captured tallies, and that Play loads the last pressed sector.
    /// </summary>
    [Fact]
    public void GlobalMapShowsEachSectorsOwnersAndEntersOrLeaves()
    {
        var save = new SaveClasses();
        var played = save.MapArray[0];
        // Worked example: sector 0 has three locations, one Free with Identific 1 and one Enemy.
        // Pressing it lists one location per faction, Explored 1 / 3 because only one location has
        // Identific set, and Captured 1 / 3 because only one is Free.
        played.First = played.My = 1; played.AllLocal = 3;
        played.LocalArray[0].ControlPref = "Free"; played.LocalArray[0].Identific = 1;
        played.LocalArray[1].ControlPref = "Enemy";
        played.SquadeArray[0].NameGroup = "Free"; played.SquadeArray[0].MasterInt = 2;
        // Sector 1 is opened with two locations and no owners, so its list is empty and it shows
        // Captured 0 / 2. Sector 2 is left untouched and ends inactive.
        save.MapArray[1].First = 1; save.MapArray[1].AllLocal = 2;
        WriteSave(save);
        // W3_Group uses the same "Free" string that the save uses for owners and squads.
        PlayerPrefs.SetString("W3_Group", "Free");

        var gm = Fill(Build<GMMain_Scripts>("GM", typeof(Animator)));
        gm.TA_EngLang = gm.TA_RusLang = Res("Text_Lang_Main_Game.xml");
        // Text arrays are sized to six global events and one localized name per AllGroupArray
        // entry.
        gm.GlobeEventText = new string[6];
        gm.AllGroupArray = new[] { "Free", "Enemy" };
        gm.AllGroupArrayLocalied = new string[2];
        var changer = Fill(Make<SceneChangerScripta>("LoadMap"));
        gm.PrefabloadMap = changer.gameObject;
        var sectors = new[] { "Map_0", "Map_1", "Map_2" }.Select(n => Fill(Make<Global_Local_Scripts>(n))).ToArray();
        foreach (var s in sectors)
        {
            // Each sector gets its panel, a GroupZahvatOther sized like AllGroupArray, and
            // inactive My and Actor markers; sector 0 shows the Actor marker turned on.
            s.MainPanel = gm.gameObject; s.GroupZahvatOther = new int[2];
            s.MyLocGo = new GameObject("My"); s.ActorHave = new GameObject("Actor");
            s.MyLocGo.SetActive(false); s.ActorHave.SetActive(false);
        }
        gm.LocalArray = sectors.Select(s => s.gameObject).ToArray();
        gm.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("Sector 1", sectors[0].t_Name.text);
        Assert.True(sectors[0].My && sectors[0].ActorHave.activeSelf);
        Assert.False(sectors[2].gameObject.activeSelf);

        sectors[0].PressLocal();
        Assert.Equal("Faction 1 locations:1 \nFaction 2 locations:1 \n", gm.t_GroupListText.text);
        Assert.Equal(("Explored: 1 / 3", "Captured: 1 / 3"), (gm.t_identlocal.text, gm.title_slid_zah.text));
        // Pressing sector 1 replaces the panel texts and makes it the sector that instanceLoads
        // stores: "Map_1" with index 1.
        sectors[1].PressLocal();
        Assert.Equal(("", "Captured: 0 / 2"), (gm.t_GroupListText.text, gm.title_slid_zah.text));

        gm.PressPlay();
        Assert.Equal("GM_M_Anim_Play", gm.GetComponent<Animator>().PlayedState);
        gm.instanceLoads();
        Assert.Equal(("Map_1", 1), (PlayerPrefs.GetString("W3_Map"), PlayerPrefs.GetInt("W3_MapIndex")));
        Assert.Equal(("Game", "Sector 2"), (Copy(changer).Scenename, Copy(changer).T_LoadText.text));
        // PressBackMenu requests the MainMenu scene.
        gm.PressBackMenu();
        Assert.Equal("MainMenu", SceneManager.Requested);
    }

    // ---- The campaign scene "Game": MS, the save loader, two factions at war, the items and one map of three locations.
    Main_Scripts ms;
    SaveLoadGame_Scr slv;
    Group_Scripts free, enemy;
    /// <summary>
    /// Ordered by IndexLocal, so locals[0], [1] and [2] are Local_0 (no owner set), Local_1 (Enemy)
    /// and Local_2 (Free base). The texts name them Location 1, 2 and 3.
    /// </summary>
    Local_Scripts[] locals;
    GameObject squadPrefab, zahvatPrefab;

    /// <summary>
    /// Creates a named, tagged child; the tags are what the tests' FindWithTag calls look up
    /// ("Squade", "Anomal", "Tower", "Logovo").
    /// </summary>
    static GameObject Child(GameObject parent, string name, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent.transform);
        return go;
    }

    // Prefabs wait under an inactive holder, as assets that Instantiate copies into the scene.
    static GameObject Prefab(GameObject go)
    {
        // Because the holder is inactive, prefabs parented to it are inactive in the hierarchy and
        // their scripts do not run. Instantiate without a parent puts the copies at the scene root
        // instead.
        var holder = GameObject.Find("Prefabs") ?? new GameObject("Prefabs");
        holder.SetActive(false);
        go.transform.SetParent(holder.transform);
        return go;
    }

    /// <summary>
    /// Index 0 is Free and 1 is Enemy. Relative[1 - index] = -3000 sets each side's standing toward
    /// the other, so Free.Relative[1] and Enemy.Relative[0] start at -3000, which shows as red and
    /// war. Each side's own slot stays 0.
    /// </summary>
    Group_Scripts Faction(string pref, int index)
    {
        var g = Make<Group_Scripts>(pref + "_GC");
        g.Group_Name_Pref = pref;
        g.Relative = new int[2]; g.Relative[1 - index] = -3000;
        g.NameSquadeText = new string[3]; g.NameSquadeClass = new string[4];
        g.WeaponIndexSquade = new int[4]; g.ArmoreIndexSquade = new int[4]; g.SpeedSquade = new float[] { 1, 1, 1, 1 };
        g.MySquadeIcon = new Sprite[7]; g.MasterArray = new int[3];
        g.SquadeOnMapMaxArray = new int[4]; g.SquadeOnMapNowArray = new int[4];
        var voice = Make<ReplicGroup_Scripts>(pref + "_Voice");
        // All six voice clip arrays share one Clips() array.
        voice.Move_Clip_Array = voice.Ready_Clip_Array = voice.Attack_Clip_Array = voice.Death_Clip_Array = voice.Kill_Clip_Array = voice.Control_Clip_Array = Clips();
        g.Replicator = voice.gameObject;
        return g;
    }

    /// <summary>
    /// Lays out a squad as a root "Squade" with a "Core" child (tag "Squade", collider,
    /// Squade_Warrior) plus "Mover", "Radius" and three "Warrior" children. Squad() and the tests
    /// reach the script through Find("Core").
    /// </summary>
    static GameObject SquadPrefab()
    {
        var root = new GameObject("Squade");
        var core = Child(root, "Core", "Squade");
        core.AddComponent<CircleCollider2D>();
        var sw = core.AddComponent<Squade_Warrior>();
        sw.Mover = Child(root, "Mover").transform;
        sw.Radius = Child(root, "Radius");
        sw.Warriors = Enumerable.Range(0, 3).Select(i => Child(root, "Warrior_" + i, "Warrior")).ToArray();
        foreach (var w in sw.Warriors)
        {
            w.AddComponent<Image>(); w.AddComponent<CircleCollider2D>();
            var ws = w.AddComponent<WarriorScripts>();
            ws.Core = core; ws.MyMover = sw.Mover;
            // Warriors start inactive. Squad() sets ActivWarrior to 3 before ResetSquadeOne, and
            // every contact uses Warriors[0]'s collider.
            w.SetActive(false);
        }
        sw.Enemy_Warriors = new GameObject[3]; sw.InventArray = new GameObject[4]; sw.Artarray = new[] { 999, 999, 999, 999 };
        return Prefab(root);
    }

    /// <summary>
    /// Builds the campaign scene in dependency order and activates the save loader last, after
    /// every reference it reads has been set. locals is then taken from the loader's LocalAll. A
    /// second call after Frames.Reset rebuilds the scene from the current save, as the save test
    /// does.
    /// </summary>
    void Game()
    {
        // Seeding Unity's random generator with 3 makes random outcomes repeat from run to run,
        // which the asserted values need.
        UnityEngine.Random.InitState(3);
        // "Map_0" is the same name as the map object built below and placed in Prb_Maps.
        PlayerPrefs.SetString("W3_Map", "Map_0");
        PlayerPrefs.SetString("W3_Group", "Free");
        Make<AudioSource>("F_SX");
        // The greeting test shows that W3_TGFP is deleted once the campaign has started.
        PlayerPrefs.SetInt("W3_TGFP", 1);
        // Empty containers found by name: Squad() parents squads under C_NPC, and the lair test
        // reads its packs as children of C_NPM.
        foreach (var n in new[] { "C_MAP", "C_NPC", "C_CNS", "C_NPM" }) new GameObject(n);
        Make<AudioSource>("R_SX");
        Make<Camera>("Camera").tag = "MainCamera";
        ms = Fill(Make<Main_Scripts>("MS"));
        ms.AmbientSound = Clips(); ms.WarfareClipArray = Clips(15);
        ms.MoveLiner = Make<LineRenderer>("Liner");
        ms.MoveLiner.materials = new[] { new Material() };
        ms.SquadeInformer = Fill(Make<SquadeInformerPanelScripts>("Informer")).gameObject;
        ms.MisChecker = new GameObject("MisChecker");
        // One panel serves as the bottom, top and panel message prefab, so the lair test finds its
        // message through Prefab_Bot_Message.
        ms.Prefab_Bot_Message = ms.Prefab_Top_Message = ms.Prefab_Panl_Message = Prefab(MessagePrefab().gameObject);
        ms.PositionMessageBottom = new GameObject("Bottom");
        ms.Prefab_localControl = Prefab(new GameObject("Control"));
        var hello = Fill(Make<HelloPanel_scripts>("Hello"));
        hello.gameObject.AddComponent<Animator>();
        ms.PrefabHello = Prefab(hello.gameObject);
        var bar = Make<ZahvatPrecess_Scripts>("Zahvat");
        // The capture bar starts empty. During a capture, the tests find a "ZP" child under the
        // location whose Image color shows the capturing side.
        bar.gameObject.AddComponent<Image>().fillAmount = 0;
        ms.PrefabZahvatLocal = zahvatPrefab = Prefab(bar.gameObject);
        // The capture and relation tests expect green for Free, red for an enemy at war and yellow
        // for a neutral faction.
        ms.C_Enemy = Color.red; ms.C_Neutral = Color.yellow; ms.C_Frend = Color.green;

        var items = Make<ItemsScripts>("Items");
        items.tag = "Items";
        var weapon = Make<WeaponScripts>("Weapon");
        weapon.Damage = 10; weapon.RadiuceWeapon = 1; weapon.AttackSpeed = 1;
        weapon.PrefabBullet = Prefab(Make<BulletScripts>("Bullet").gameObject);
        var armour = Make<ArmoreScripts>("Armour");
        armour.HealthAdd = 50; armour.RadResist = 1;
        items.WeaponArray = new[] { weapon.gameObject }; items.ArmoreArray = new[] { armour.gameObject };
        items.MedicArray = new[] { Make<MedicalEquip_Scripts>("Medkit").gameObject };
        items.QuestArray = new[] { Make<ItemQuest_Scripts>("Quest").gameObject };
        ms.Item_All = items.gameObject;
        var dead = Make<DeathSquade_Scripts>("Dead");
        dead.gameObject.AddComponent<Secret_Map_Scr>().ArraySecretItem = new GameObject[10];
        dead.MyBoy = Enumerable.Range(0, 3).Select(i => Child(dead.gameObject, "Boy")).ToArray();
        ms.Prefab_DeathSquade = Prefab(dead.gameObject);
        var tower = Make<Tower_Scripts>("Tower");
        tower.tag = "Tower";
        tower.MyWarriors = new[] { Child(tower.gameObject, "Gun").transform };
        tower.EnWarriors = new Transform[3];
        tower.RangeMyimage = Child(tower.gameObject, "Range");
        ms.Prefab_Tower = Prefab(tower.gameObject);
        free = Faction("Free", 0); enemy = Faction("Enemy", 1);

        // The map holds three locations at x 0, 2 and 4 (2 * i) with y 2, an anomaly at the origin
        // and a lair at (0, -2).
        var map = new GameObject("Map_0") { tag = "GlobalMap" };
        var mis = map.AddComponent<MapMisPfb_scripts>();
        var spots = Enumerable.Range(0, 3).Select(i => Child(map, "Local_" + i, "Local")).ToArray();
        for (int i = 0; i < 3; i++) spots[i].transform.position = new Vector3(2 * i, 2, 0);
        // IndexLocal is the name with its six-character "Local_" prefix removed:
        // "Local_2".Substring(6) gives "2". locals is ordered by this string.
        foreach (var l in spots) { l.AddComponent<Image>(); l.AddComponent<CircleCollider2D>(); l.AddComponent<Local_Scripts>().IndexLocal = l.name.Substring(6); }
        spots[1].GetComponent<Local_Scripts>().ControlPref = "Enemy";
        // Local_2 is both owned by Free and Free's base, Local_1 is Enemy's, and Local_0 has no
        // owner.
        spots[2].GetComponent<Local_Scripts>().ControlPref = spots[2].GetComponent<Local_Scripts>().BaseGroup = "Free";
        var anomaly = Child(map, "Anomaly", "Anomal");
        anomaly.AddComponent<CircleCollider2D>();
        anomaly.AddComponent<Anomalies_Scripts>().RadiationAdded = 5;
        var lair = Child(map, "Lair", "Logovo");
        lair.transform.position = new Vector3(0, -2, 0);
        lair.AddComponent<Image>(); lair.AddComponent<CircleCollider2D>();
        var logovo = lair.AddComponent<Monster_Local_Scripts>();
        logovo.MosterPrefabArray = new[] { PackPrefab() }; logovo.HealthLogovo = 100;
        // Mission lists: troops at Local_0, control at Local_1, base at Local_2.
        mis.Local_Troops = new[] { spots[0] }; mis.Local_Control = new[] { spots[1] }; mis.Local_Base = new[] { spots[2] };

        // Factions are passed Free then Enemy, matching GroupsArray[0] being read as Free's saved
        // money in the capture test.
        slv = SaveLoader(free.gameObject, enemy.gameObject);
        slv.WG_Text_Eng = slv.WG_Text_Rus = Res("WG_Text.xml");
        slv.Event_Text = new string[240]; slv.Name_Maps = new string[18];
        slv.Prb_Maps = new[] { Prefab(map) };
        // One prefab serves regular and defence squads and is kept in squadPrefab for Squad() and
        // the creator cards.
        slv.Prefab_Squade = slv.PrefabDefence_Squade = squadPrefab = SquadPrefab();
        slv.ItemsGo = items.gameObject;
        ms.Save_Loader = slv.gameObject;
        slv.gameObject.SetActive(true);
        locals = slv.LocalAll.Select(l => l.GetComponent<Local_Scripts>()).OrderBy(l => l.IndexLocal).ToArray();
    }

    // A squad of three put on the map as the faction's spawn does.
    Squade_Warrior Squad(Group_Scripts group, Vector3 at)
    {
        // The copy is placed at the given point and then reparented under C_NPC.
        var root = UnityEngine.Object.Instantiate(squadPrefab, at, Quaternion.identity);
        root.transform.SetParent(GameObject.Find("C_NPC").transform);
        var sw = root.transform.Find("Core").GetComponent<Squade_Warrior>();
        // These fields are set before ResetSquadeOne and Refresh_Weapon_Armore, which run on the
        // values just written.
        sw.Group_Pref = group.Group_Name_Pref; sw.SquadeMain = root; sw.Squade_Classs = "Stalkers";
        sw.ActivWarrior = 3; sw.MasterInt = 999; sw.SppedMoveConst = 1;
        sw.ResetSquadeOne();
        sw.Refresh_Weapon_Armore();
        return sw;
    }

    /// <summary>
    /// Round-trips a save: state changed after loading is written from the pause menu, and a
    /// rebuilt scene shows it again.
    /// </summary>
    [Fact]
    public void CampaignLoadsTheSectorSavesFromThePauseMenuAndLoadsItBack()
    {
        WriteSave(new SaveClasses());
        PlayerPrefs.SetInt("W3_TGFP", 1);
        Game();
        // With a fresh save, the first sector is marked First = 1 once the scene loads.
        Assert.Equal(1, SaveClasses.current.MapArray[0].First);
        Assert.Equal(("Faction 1", "Sector 1"), (ms.text_NameGroupThis, ms.text_NameLocalThis));
        Assert.Equal("Target: capture Location 1", ms.t_Mis_Global_text.text);
        // Local_1 belongs to Enemy, shown as "Faction 2" in red because the factions start at
        // -3000.
        Assert.Equal(("Faction 2", Color.red), (locals[1].ControlName, locals[1].GetComponent<Image>().color));

        // Changes checked after the reload: money 777, Local_0 given to Free, anomaly ArtHave 2,
        // and a Free squad at (2, 3) heading to (5, 5).
        free.Money = 777;
        locals[0].ControlPref = "Free";
        GameObject.FindWithTag("Anomal").GetComponent<Anomalies_Scripts>().ArtHave = 2;
        Squad(free, new Vector3(2, 3, 0)).Mover.position = new Vector3(5, 5, 0);
        var pause = Fill(Make<PauseMenuPfb_Scripts>("Pause"));
        pause.gameObject.AddComponent<Animator>();
        pause.tooggle_range = Make<Toggle>("Range");
        pause.SettingPanel = new GameObject("Settings");
        pause.savebutton = Make<Button>("SaveButton").gameObject;
        var loader = new GameObject("Loader");
        Child(loader, "Core").AddComponent<Small_Loader_Scripts>();
        pause.LoadPFB = Prefab(loader);
        // The menu opens with time stopped; Press_Continue must bring timeScale back to 1.
        Time.timeScale = 0;
        Frames.Run();
        Assert.Equal(("Save", "Volume music"), (pause.t_Save.text, pause.t_mus.text));
        pause.Press_Open_Setting();
        pause.S_vol_music.value = 0.5f;
        pause.Change_Mus();
        pause.Press_Close_Setting();
        // Volume 0.5 is applied to M_SX and stored as SM_VOL.
        Assert.Equal((0.5f, 0.5f), (ms.M_SX.volume, PlayerPrefs.GetFloat("SM_VOL")));
        pause.PressSaveGame();
        Assert.False(pause.savebutton.GetComponent<Button>().interactable);
        pause.Press_Continue();
        Assert.Equal(1, Time.timeScale);
        // PressLoadGame spawns a Loader copy whose Core script names the "Game" scene; ReloadGame
        // requests that scene.
        pause.PressLoadGame();
        Assert.Equal("Game", GameObject.Find("Loader(Clone)").transform.Find("Core").GetComponent<Small_Loader_Scripts>().SceneName);
        slv.ReloadGame();
        Assert.Equal("Game", SceneManager.Requested);

        // After Frames.Reset, Game() builds the scene again from the save. The squad's core is
        // back at x 2 with its mover at x 5, and because Local_0 is now Free, the target moves on
        // to Location 2.
        Frames.Reset();
        Game();
        Assert.Equal((777, "Free", 2), (free.Money, locals[0].ControlPref, GameObject.FindWithTag("Anomal").GetComponent<Anomalies_Scripts>().ArtHave));
        var squad = GameObject.FindWithTag("Squade").GetComponent<Squade_Warrior>();
        Assert.Equal((true, 2f, 5f), (squad.MySquade, squad.transform.position.x, squad.Mover.position.x));
        Assert.Equal("Target: capture Location 2", ms.t_Mis_Global_text.text);
    }

    /// <summary>
    /// Covers the greeting, the message log, declaring war, the blowout timer and a fully held
    /// sector.
    /// </summary>
    [Fact]
    public void CampaignControllerGreetsKeepsTheLogDeclaresWarAndTimesTheBlowout()
    {
        WriteSave(new SaveClasses());
        PlayerPrefs.SetInt("W3_TGFP", 1); PlayerPrefs.SetInt("W3_Skill", 2); PlayerPrefs.SetFloat("SM_VOL", 0.3f);
        Game();
        // BlowPrefab is set after Game() but before the first frame runs.
        ms.BlowPrefab = Prefab(new GameObject("Blow"));
        Frames.Run();
        var hello = GameObject.Find("Hello(Clone)").GetComponent<HelloPanel_scripts>();
        Assert.Equal(("WAR GROUPS 3 - Faction 1 / Sector 1", "Your base: Location 3"), (hello.t_Title.text, hello.t_Base.text));
        // Skill 2 comes from W3_Skill and volume 0.3 from SM_VOL; at this skill MonsterLimit is 7.
        Assert.Equal((2, 7, 0.3f), (ms.Skill, ms.MonsterLimit, ms.M_SX.volume));
        Assert.False(PlayerPrefs.HasKey("W3_TGFP"));
        hello.PressGO();
        Assert.Equal("CloseHP", hello.GetComponent<Animator>().PlayedState);

        // Worked example: both sides reset to 0 show yellow. Relative_To_Bad with -1000 gives
        // -1000, one message, still yellow. Another -2000 reaches -3000: war is declared, messages
        // 2 and 3 are stored under "Wmes_2" and "Wmes_3", the count shows 4 and Enemy turns red.
        free.Relative[1] = enemy.Relative[0] = 0;
        enemy.RefreshColor();
        Assert.Equal(Color.yellow, enemy.ColorToActor);
        ms.Relative_To_Bad(free.gameObject, enemy.gameObject, -1000);
        Assert.Equal((1, Color.yellow), (ms.MesCount, enemy.ColorToActor));
        ms.Relative_To_Bad(free.gameObject, enemy.gameObject, -2000);
        Assert.Equal((4, "War! Now at war with Faction 2", "Faction 2 \nThey declared war on us."), (ms.MesCount, PlayerPrefs.GetString("Wmes_2"), PlayerPrefs.GetString("Wmes_3")));
        Assert.Equal((-3000, Color.red, "4"), (enemy.Relative[0], enemy.ColorToActor, ms.t_CountMesText.text));

        // With BlowTime at 1499.99, one frame spawns the blowout copy and BlowTime restarts below
        // 1.
        ms.BlowTime = 1499.99f;
        Frames.Run();
        Assert.NotNull(GameObject.Find("Blow(Clone)"));
        Assert.True(ms.BlowTime < 1);

        // Once every location is Free, MissionLocalReload sets ThisSectormy to 1, reports all
        // locations held and hides MisChecker.
        foreach (var l in locals) l.ControlPref = "Free";
        ms.MissionLocalReload();
        Assert.Equal((1, "All locations are under our control."), (ms.ThisSectormy, ms.t_Mis_Global_text.text));
        Assert.False(ms.MisChecker.activeSelf);
    }

    // A monster pack as its lair spawns it: the pack script on "Core", its members moving to "Mover".
    GameObject PackPrefab()
    {
        var root = new GameObject("Pack");
        var core = Child(root, "Core", "Monster");
        var pack = core.AddComponent<MonsterNPC_Scripts>();
        pack.MainObject = root; pack.MyMoverAll = Child(root, "Mover").transform;
        pack.Warriors = new[] { Child(root, "Warrior_0") };
        var member = pack.Warriors[0].AddComponent<MonsterWarrior_Scripts>();
        member.Core = core; member.MyMover = pack.MyMoverAll; member.Movespeed = 1;
        // Prefab stats are one warrior, health 60 and damage 5; the lair test shows spawned packs
        // with different values at skill 2.
        pack.ActiveWarriors = 1; pack.Health = pack.OldHealth = 60; pack.Damage = 5; pack.AttackSpeedConst = 1;
        pack.MyAttackPrefab = Prefab(Make<BulletScripts>("Bite").gameObject);
        pack.Array_sound_Attack = pack.Array_sound_Death = Clips();
        return Prefab(root);
    }

    /// <summary>
    /// Sends a trigger message to the given object with the collider of the squad's first warrior,
    /// as if that warrior had touched it.
    /// </summary>
    static void Touch(Component at, string message, Squade_Warrior squad)
    {
        Frames.Send(at.gameObject, message, squad.Warriors[0].GetComponent<CircleCollider2D>());
    }

    [Fact]
    public void SquadMovesByDragAndFightsASquadATowerAndAPack()
    {
        WriteSave(new SaveClasses());
        Game();
        Frames.Run();
        var mine = Squad(free, new Vector3(0, 0, 0));
        var foe = Squad(enemy, new Vector3(1, 0, 0));
        // Only the player's squad gets DamageWar 60 before the fights below.
        mine.DamageWar = 60;

        // Pointer down puts the squad in the informer. The drag ends at mouse (0, 2), after which
        // the informer is hidden and the squad moves; after 50 frames its first warrior is near y
        // 1 while the foe stays at y 0.
        mine.OnPointerDown(null);
        Assert.Same(mine.gameObject, ms.SquadeInformer.GetComponent<SquadeInformerPanelScripts>().SquadeInformer);
        mine.OnBeginDrag(null);
        Input.mousePosition = new Vector3(0, 2, 0);
        mine.OnDrag(null);
        mine.OnEndDrag(null);
        mine.OnPointerUp(null);
        Assert.False(ms.SquadeInformer.activeSelf);
        Assert.True(mine.MoveSquade);
        Frames.Run(50);
        Assert.Equal(1f, mine.Warriors[0].transform.position.y, 1);
        Assert.Equal(0f, foe.Warriors[0].transform.position.y, 1);
        // Contact with the anomaly leaves the squad's Radiation at 2.
        Frames.Send(mine.Warriors[0], "OnTriggerEnter2D", GameObject.FindWithTag("Anomal").GetComponent<CircleCollider2D>());
        Assert.Equal(2, mine.Radiation);

        // Both squads receive the contact, so both fight, and fighting ends mine's move.
        Touch(mine, "OnTriggerEnter2D", foe);
        Touch(foe, "OnTriggerEnter2D", mine);
        Assert.True(mine.Fight && foe.Fight && !mine.MoveSquade);
        Frames.Run(60);
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Frames.Run(100);
        // Assert.False works on a destroyed Unity object because its bool conversion turns false
        // once it is destroyed.
        Assert.False(foe);
        Assert.Equal((1, false, 1), (free.Kill, mine.Fight, mine.Hunger));

        // An Enemy tower with 100 raises TowerOnMap to 1 and becomes mine's target. After 150
        // frames it is gone, the count is back to 0 and mine has lost health.
        ms.Create_Tower(new Vector2(3, 0), "Enemy", 100, 0);
        var tower = GameObject.FindWithTag("Tower").GetComponent<Tower_Scripts>();
        Assert.Equal(1, ms.TowerOnMap);
        Touch(tower, "OnTriggerEnter2D", mine);
        Assert.Same(tower.gameObject, mine.EnemySquade);
        Frames.Run(150);
        // Unity's overloaded == treats a destroyed tower as null.
        Assert.Equal((false, 0), (tower == null ? false : true, ms.TowerOnMap));
        Assert.True(mine.Health < mine.OldHealth);

        // A Free tower with 2000 kills an enemy squad at Health 5 within 60 frames and stops
        // fighting. A squad that enters and exits at once also leaves it idle.
        ms.Create_Tower(new Vector2(3, 0), "Free", 2000, 0);
        tower = GameObject.FindWithTag("Tower").GetComponent<Tower_Scripts>();
        var weak = Squad(enemy, new Vector3(3, 1, 0));
        weak.Health = 5;
        Touch(tower, "OnTriggerEnter2D", weak);
        Frames.Run(60);
        Assert.False(weak);
        Assert.False(tower.Fight);
        var runner = Squad(enemy, new Vector3(3, 1, 0));
        Touch(tower, "OnTriggerEnter2D", runner);
        Touch(tower, "OnTriggerExit2D", runner);
        Assert.False(tower.Fight);
        UnityEngine.Object.Destroy(tower.gameObject);
        Frames.Run(60);

        // The pack is instantiated directly, so MonsterInLocal is set to 1 by hand. Killing the
        // pack brings the count to 0 and KillMonster to 1.
        var pack = UnityEngine.Object.Instantiate(PackPrefab()).transform.Find("Core").GetComponent<MonsterNPC_Scripts>();
        ms.MonsterInLocal = 1;
        Frames.Run();
        Touch(pack, "OnTriggerEnter2D", mine);
        Frames.Run(80);
        Assert.Same(pack.gameObject, mine.EnemySquade);
        Frames.Run(100);
        Assert.False(pack);
        Assert.Equal((1, 0), (free.KillMonster, ms.MonsterInLocal));
    }

    /// <summary>
    /// A squad captures Local_0 over time, an enemy's capture stops when its squad dies, and a
    /// neutral squad starts none.
    /// </summary>
    [Fact]
    public void SquadsCaptureALocationAndACaptureStopsWhenItsSquadDies()
    {
        WriteSave(new SaveClasses());
        Game();
        Frames.Run();
        var mine = Squad(free, locals[0].transform.position);
        Frames.Send(mine.Warriors[0], "OnTriggerEnter2D", locals[0].GetComponent<CircleCollider2D>());
        // The first warrior to enter records the squad as collSquadeMy and sets Identific to 1.
        Assert.Equal((mine.gameObject, 1), (locals[0].collSquadeMy, locals[0].Identific));
        // The squad is still on the location while one of its warriors is.
        Frames.Send(mine.Warriors[1], "OnTriggerEnter2D", locals[0].GetComponent<CircleCollider2D>());
        Frames.Send(mine.Warriors[0], "OnTriggerExit2D", locals[0].GetComponent<CircleCollider2D>());
        Assert.Equal((locals[0].gameObject, mine.gameObject), (mine.CollisionLocal, locals[0].collSquadeMy));
        Frames.Send(mine.Warriors[1], "OnTriggerExit2D", locals[0].GetComponent<CircleCollider2D>());
        // CollisionLocal clears only after the last warrior inside has left.
        Assert.Null(mine.CollisionLocal);
        Frames.Send(mine.Warriors[0], "OnTriggerEnter2D", locals[0].GetComponent<CircleCollider2D>());
        // Check_Zahvat starts the capture, shown by a green "ZP" bar.
        ms.Check_Zahvat(locals[0].gameObject, mine.gameObject);
        var bar = locals[0].transform.Find("ZP");
        Assert.Equal((true, Color.green), (locals[0].Zahvat, bar.GetComponent<Image>().color));
        // Local_0 is still unowned after 19 steps and Free after two more. The bar is then
        // removed, Local and MisComplete reach 1, and Free's money is 2500 above the saved amount.
        Frames.Run(19, 1f);
        Assert.Equal("", locals[0].ControlPref);
        Frames.Run(2, 1f);
        Assert.Equal(("Free", "Faction 1", Color.green, false), (locals[0].ControlPref, locals[0].ControlName, locals[0].GetComponent<Image>().color, locals[0].Zahvat));
        Assert.Null(locals[0].transform.Find("ZP"));
        Assert.Equal((1, 1, 2500), (free.Local, ms.MisComplete, free.Money - SaveClasses.current.GroupsArray[0].Money));
        Assert.Equal("Target: capture Location 2", ms.t_Mis_Global_text.text);

        // An Enemy squad starts a recapture with a red bar. Setting its Health to 0 ends the
        // capture within two frames, leaving Local_0 Free and the bar gone.
        var foe = Squad(enemy, locals[0].transform.position);
        Frames.Run();
        Frames.Send(foe.Warriors[0], "OnTriggerEnter2D", locals[0].GetComponent<CircleCollider2D>());
        Assert.Equal((true, "Enemy"), (locals[0].Zahvat, locals[0].PrefNameGroupZahvatchik));
        Assert.Equal(Color.red, locals[0].transform.Find("ZP").GetComponent<Image>().color);
        Frames.Run(5, 1f);
        foe.Health = 0;
        Frames.Run(2);
        Assert.Equal((false, "Free"), (locals[0].Zahvat, locals[0].ControlPref));
        Assert.Null(locals[0].transform.Find("ZP"));

        // At relation 0 the enemy is neutral, and its entry starts no capture.
        free.Relative[1] = enemy.Relative[0] = 0;
        var guest = Squad(enemy, locals[0].transform.position);
        Frames.Run();
        Frames.Send(guest.Warriors[0], "OnTriggerEnter2D", locals[0].GetComponent<CircleCollider2D>());
        Assert.False(locals[0].Zahvat);
    }

    [Fact]
    public void FactionSpawnsItsLeaderSquadsAndDefenceAndSpeaksThroughItsVoices()
    {
        WriteSave(new SaveClasses());
        Game();
        Frames.Run();
        // Four creator cards, each with TimeToCreateSquade 2 and class index i; card 0 is also the
        // actor creator.
        ms.ClassSquadeCreater = Enumerable.Range(0, 4).Select(i =>
        {
            var card = Build<SquadeUnitInfoScripts>("Card_" + i);
            card.Squade_Prefab = squadPrefab; card.TimeToCreateSquade = 2; card.IndexSquade = i;
            card.HP = 100; card.ActiveWarrior = 3; card.MasterIndex = 999;
            return card.gameObject;
        }).ToArray();
        ms.Actor_creater_Prefab = ms.ClassSquadeCreater[0];
        enemy.SquadeDefPrefab = squadPrefab;
        enemy.Base_Local = locals[1].gameObject;
        // Restart spawns the leader at once with one warrior and MasterInt 0, sets MasterArray[0]
        // to 1, and leaves the faction Active with MyIndexCreaters 1.
        enemy.Restart();
        var leader = GameObject.Find("Suqade_Enemy_Leader 2-1").transform.Find("Core").GetComponent<Squade_Warrior>();
        Assert.Equal((1, 1, 0), (leader.ActivWarrior, enemy.MasterArray[0], leader.MasterInt));
        Assert.Equal((true, 1), (enemy.Active, enemy.MyIndexCreaters));

        // After three steps, scouts are moving to a location's position, SquadeOnMapNowArray[0] is
        // 3, a "Def_" squad stands on defence, and the creator has moved on to card 1 with index
        // 2.
        Frames.Run(3, 1f);
        var scouts = GameObject.Find("Suqade_Enemy_Scouts").transform.Find("Core").GetComponent<Squade_Warrior>();
        Assert.True(scouts.MoveSquade && locals.Any(l => l.transform.position == scouts.Mover.position));
        Assert.Equal((3, 1), (enemy.SquadeOnMapNowArray[0], ms.MonsterInLocal));
        var guard = GameObject.Find("Def_Suqade_Enemy_Veterans").transform.Find("Core").GetComponent<Squade_Warrior>();
        Assert.Equal((1, 1), (guard.SquadeDefence, enemy.SquadeonDefenceVal));
        Assert.Equal((ms.ClassSquadeCreater[1], 2), (enemy.NowSquade, enemy.MyIndexCreaters));

        // Say_Move_Squade sets SayAny, and six steps later it is clear again.
        enemy.Say_Move_Squade();
        Assert.True(ms.SayAny);
        Frames.Run(6, 1f);
        Assert.False(ms.SayAny);
        var monsters = Make<Monster_Replicator>("Monster_Voice");
        monsters.Dog_Clips = monsters.Pdog_Clips = monsters.Boar_Clips = monsters.Snork_Clips = monsters.Burer_Clips = monsters.Bloodsucker_Clips = monsters.Controoler_Clips = Clips(20);
        Frames.Run();
        // With these calls, the monster attack line at 6 leaves SayAny false, while the move line
        // at 0 sets it.
        monsters.Say_Attack_Monster(6);
        Assert.False(ms.SayAny);
        monsters.Say_Move_Monster(0);
        Assert.True(ms.SayAny);
    }

    [Fact]
    public void LairSpawnsPacksByDifficultyAndASquadDestroysIt()
    {
        WriteSave(new SaveClasses());
        PlayerPrefs.SetInt("W3_Skill", 2);
        Game();
        Frames.Run();
        var lair = GameObject.FindWithTag("Logovo").GetComponent<Monster_Local_Scripts>();
        var packs = GameObject.Find("C_NPM").transform.Cast<Transform>().Select(t => t.Find("Core").GetComponent<MonsterNPC_Scripts>()).ToArray();
        // At skill 2, two packs appear under C_NPC's sibling C_NPM, the first with health 260 of
        // 320 and damage 21, and its member closes on its mover within 10 frames.
        Assert.Equal((2, 2), (packs.Length, ms.MonsterInLocal));
        Assert.Equal((260, 320, 21, true), (packs[0].Health, packs[0].OldHealth, packs[0].Damage, packs[0].Move));
        var member = packs[0].Warriors[0].transform;
        float before = Vector3.Distance(member.position, packs[0].MyMoverAll.position);
        Frames.Run(10);
        Assert.True(Vector3.Distance(member.position, packs[0].MyMoverAll.position) < before);

        var mine = Squad(free, lair.transform.position);
        mine.DamageWar = 60;
        Frames.Run();
        // The contact is sent to the squad's Core object with the lair's collider as the argument.
        Frames.Send(mine.gameObject, "OnTriggerEnter2D", lair.GetComponent<CircleCollider2D>());
        Assert.True(mine.Fight);
        Frames.Run(120);
        // After 120 frames the lair is down (Live 0, image off), the squad stops fighting, a
        // control copy is spawned and the bottom message reports it.
        Assert.Equal((0, false, false), (lair.Live, lair.GetComponent<Image>().enabled, mine.Fight));
        Assert.NotNull(GameObject.Find("Control(Clone)"));
        Assert.Equal("The monster lair is destroyed.", Copy(ms.Prefab_Bot_Message.GetComponent<PanelMessage_Scripts>()).Tx_DescrMes.text);
        // MonsterCreate still brings MonsterInLocal to 2 here, and LogovoOn restores Live 1,
        // health 1000 and the collider.
        lair.MonsterCreate();
        Assert.Equal(2, ms.MonsterInLocal);
        lair.LogovoOn();
        Assert.Equal((1, 1000, true), (lair.Live, lair.HealthLogovo, lair.GetComponent<CircleCollider2D>().enabled));
    }

    [Fact]
    public void MapCameraDragsZoomsFollowsAndTakesItsLimitsFromTheBorders()
    {
        var cam = Make<CameraScroller>("Camera");
        cam.tag = "MainCamera";
        cam.gameObject.AddComponent<Camera>();
        cam.MinX = cam.MinY = -3; cam.MaxX = cam.MaxY = 3; cam.Speedfollow = 5; cam.orthoZoomSpeed = 0.01f;
        // Drag reads the mouse axes. With X at 10, Y at 1 and bounds of ±3, the target becomes (3,
        // 1), and after 100 frames the camera x settles at 3 while z stays -10.
        Input.Axes["Mouse X"] = 10; Input.Axes["Mouse Y"] = 1;
        cam.Drag();
        Input.Axes.Clear();
        Assert.Equal((3f, 1f), (cam.PositionFollow.x, cam.PositionFollow.y));
        Frames.Run(100);
        Assert.Equal(3f, cam.transform.position.x, 2);
        Assert.Equal(-10f, cam.transform.position.z, 2);

        // A border with code 1 becoming visible while the camera is at x 2 sets MaxX and the
        // target x to 2; becoming invisible puts MaxX back to 3.
        var border = Make<BorderCsreen_Scripts>("Edge");
        border.BorderCode = 1;
        cam.transform.position = new Vector3(2, 0, -10);
        Frames.Send(border.gameObject, "OnBecameVisible");
        Assert.Equal((2f, 2f), (cam.MaxX, cam.PositionFollow.x));
        Frames.Send(border.gameObject, "OnBecameInvisible");
        Assert.Equal(3f, cam.MaxX);

        // Two touches, the second moving 5 units, give orthographicSize 2.7 after one frame.
        Input.Touches.Add(new Touch { position = new Vector2(0, 0) });
        Input.Touches.Add(new Touch { position = new Vector2(10, 0), deltaPosition = new Vector2(5, 0) });
        Frames.Run();
        Input.Touches.Clear();
        Assert.Equal(2.7f, cam.GetComponent<Camera>().orthographicSize);

        // Following an object at (10, -1), the camera reaches y -1, while x stops at MaxX 3.
        cam.ObjectLook = new GameObject("Squad").transform;
        cam.ObjectLook.position = new Vector3(10, -1, 0);
        cam.Follow = true;
        Frames.Run(100);
        Assert.Equal(3f, cam.transform.position.x, 2);
        Assert.Equal(-1f, cam.transform.position.y, 2);
    }

    /// <summary>
    /// Help is offered only for Free's own Location 3; attack lists Location 1 and 2. Each list
    /// also has a blank first option.
    /// </summary>
    [Fact]
    public void DiplomacyOffersHelpForTheFactionsOwnLocationsAndAttackOnTheOthers()
    {
        WriteSave(new SaveClasses());
        Game();
        var panel = Fill(Make<FriendPanel_Scripts>("Friends"));
        // Twenty Perc objects fill the panel's perk array.
        panel.ArrayAllPerc = Enumerable.Range(0, 20).Select(i => Make<Perc_Scripts>("Perc_" + i).gameObject).ToArray();
        panel.Ddown = Make<Dropdown>("Drop");
        panel.Panel_Info = new GameObject("Info");
        Frames.Run();
        panel.HelpToPos_Open();
        Assert.Equal(new[] { "", "Location 3" }, panel.Ddown.options.Select(o => o.text));
        panel.Attack_ToPos_Open();
        // The attack options are sorted before comparing, so their order does not matter.
        Assert.Equal(new[] { "", "Location 1", "Location 2" }, panel.Ddown.options.Select(o => o.text).OrderBy(t => t));
    }
}
