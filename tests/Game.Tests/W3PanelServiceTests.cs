/*
 * Each test builds a small scene by hand, fills the fields a W3 panel reads, advances frames with
 * Frames.Run, then presses the panel's handlers in a set order and checks money, relations, texts
 * and spawned objects. Steps within a test share state, so every assertion depends on the ones
 * before it. For example, mgc.Money falls by 1000 for each paid perk in the diplomacy test, and
 * the reward test's payouts add up on the same mgc. Scene objects are found back by their
 * "(Clone)" names, and destroyed ones are detected through Unity's overloaded bool conversion in
 * Assert.False.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The W3 campaign's panels, continued: diplomacy, tasks, PDA, travel, tutorial and ads.
public partial class W3PanelTests
{
    // ---- diplomacy and faction services ----

    [Fact]
    public void DiplomacyMakesPeaceAndWarAndBuysARadarHitAndAHelicopter()
    {
        // The second argument is the pair index the relation arrays use: duty.Relative[0] and
        // mgc.Relative[1] below are the two sides of one pair.
        var duty = Faction("Duty", 1);
        var zombie = Faction("Zombie", 2);
        // The order puts mgc first, then Duty at 1 and Zombie at 2, matching the indexes given to
        // Faction and the row's IndexGroup.
        slv.Group_Class = new[] { mgc.gameObject, duty.gameObject, zombie.gameObject };
        // Only perks 0, 1, 14 and 15 get names; the check after the first frame expects slot 1 to
        // read "Peace".
        slv.WG_Text = new TextAsset("<Texts><Perc_name Perc_0=\"War\" Perc_1=\"Peace\" Perc_14=\"Radar\" Perc_15=\"Helicopter\"/></Texts>");
        var follow = MapCamera();
        var panel = Build<FriendPanel_Scripts>("Diplomacy", typeof(Animator));
        Fill(panel, "Perc_panel", "Panel_Info");
        // Twenty slots, each with a Button, a cost of 1000 and a NeedRelative of -10000, which is
        // below every relation this test sets. With these costs, each paid step below lowers
        // mgc.Money by exactly 1000.
        panel.ArrayAllPerc = Enumerable.Range(0, 20).Select(i => Fill(Slot<Perc_Scripts>(panel, "Perc" + i))).ToArray()
            .Select(p => { p.gameObject.AddComponent<Button>(); p.PercCost = 1000; p.NeedRelative = -10000; return p.gameObject; }).ToArray();
        // Each slot gets a "Text" child holding a Text and a "Block" child; the peace check after
        // the click reads its label through Find("Text").
        foreach (var perc in panel.ArrayAllPerc)
        {
            new GameObject("Text").transform.SetParent(perc.transform);
            perc.transform.Find("Text").gameObject.AddComponent<Text>();
            new GameObject("Block").transform.SetParent(perc.transform);
        }
        // The radar and helicopter purchases instantiate these, and the test later finds them as
        // "RadarHit(Clone)" and "Helicopter(Clone)".
        panel.Prefab_radarHit = Prefab("RadarHit", typeof(RadarHit_Scripts), typeof(AudioSource));
        panel.Prefab_Helicopter = Prefab("Helicopter", typeof(Helicopter_Scripts), typeof(AudioSource));
        var helicopter = panel.Prefab_Helicopter.GetComponent<Helicopter_Scripts>();
        helicopter.MyHelixc = helicopter.transform;
        // HeliDamage of 10 is what takes the enemy from 50 to 40 health, and Movespeed 1 sets the
        // distance check after two seconds of flight.
        helicopter.Movespeed = 1; helicopter.HeliDamage = 10; helicopter.TTAOld = 100;
        helicopter.Array_AttackStart = Clips();
        helicopter.BulletHelicopter = Prefab("Bullet", typeof(BulletScripts));
        var row = Fill(Build<FrendItem_Scripts>("DutyRow"));
        row.MainPanel = panel.gameObject;
        row.PanelPerc = panel.Perc_panel;
        // IndexGroup 1 ties the row to Duty, the same index as in Group_Class.
        row.IndexGroup = 1;
        row.MyActivePercArray = panel.ArrayAllPerc;
        panel.gameObject.SetActive(true);
        row.gameObject.SetActive(true);
        // One frame lets the panel and the row initialise, which includes naming the perks from
        // WG_Text.
        Frames.Run();
        Assert.Equal("Peace", panel.ArrayAllPerc[1].GetComponent<Perc_Scripts>().MyTextName);

        // Both sides of the pair are set to -5000 together, so peace is offered. Applying it sets
        // both to 0 and costs 1000, so money goes from 10000 to 9000.
        duty.Relative[0] = mgc.Relative[1] = -5000;
        row.REsRelat();
        row.OnPointerClick(null);
        Assert.True(panel.Perc_panel.activeSelf);
        Assert.Equal("Peace", panel.ArrayAllPerc[1].transform.Find("Text").GetComponent<Text>().text);
        // The task button is expected to be off while the relation with Duty is hostile.
        Assert.False(panel.button_Task.interactable);
        panel.Peas_Open();
        Assert.True(panel.But_Apply.interactable);
        panel.Press_Apply_Perc();
        Assert.Equal((0, 0, 9000), (duty.Relative[0], mgc.Relative[1], mgc.Money));
        Assert.Equal("E152", row.t_relattometext.text);
        Assert.Equal("E157", Said("Mes_Top"));

        // These fields mark an active task from Duty. The war check then expects MT_Class to be
        // reset to 0.
        ms.MT_Group = "Duty";
        ms.MT_Class = 1;
        // War costs nothing, so an unaffordable perk opened before it does not block it.
        panel.ArrayAllPerc[1].GetComponent<Perc_Scripts>().PercCost = 100000;
        panel.Peas_Open();
        Assert.False(panel.But_Apply.interactable);
        panel.WAR_Open();
        Assert.True(panel.But_Apply.interactable);
        panel.Press_Apply_Perc();
        // Both relations drop back to -5000 and money stays at 9000, so war is free.
        Assert.Equal((-5000, -5000), (duty.Relative[0], mgc.Relative[1]));
        Assert.Equal(0, ms.MT_Class);
        Assert.Equal("E234", Said("Mes_Bot"));

        // A radar hit on a zone turns a full enemy squad that enters it into zombies.
        var rostok = new GameObject("Rostok") { tag = "Local" }.AddComponent<Local_Scripts>();
        // The zone is tagged "Local" and is picked below by its NameLocal through the dropdown
        // label.
        rostok.NameLocal = "Rostok";
        rostok.transform.position = new Vector3(2, 2, 0);
        // With the dropdown left at its first entry, applying shows message "E159" and charges
        // nothing: money stays at 9000.
        panel.RadarHit_Open();
        panel.Press_Apply_Perc();
        Assert.Equal("E159", Said());
        Assert.Equal(9000, mgc.Money);
        panel.RadarHit_Open();
        // Choosing entry 1 with the label "Rostok" selects the zone. The radar costs 1000 (9000 to
        // 8000), spawns at the zone's position and makes the map camera follow the zone.
        panel.Ddown.value = 1;
        panel.t_IP_DropLabel.text = "Rostok";
        panel.Press_Apply_Perc();
        Assert.Equal(8000, mgc.Money);
        var radar = GameObject.Find("RadarHit(Clone)");
        Assert.Equal(new Vector3(2, 2, 0), radar.transform.position);
        Assert.Same(rostok.transform, follow.ObjectLook);
        // The squad belongs to Duty and carries TGC pointing at the Duty faction object. A frame
        // runs before the trigger so the squad is set up first.
        var enemy = Squad(null, "Duty", 2);
        enemy.TGC = duty.gameObject;
        Frames.Run();
        Frames.Send(radar, "OnTriggerEnter2D", enemy.GetComponent<CircleCollider2D>());
        Assert.Equal(("Zombie", "Zombie group", 50), (enemy.Group_Pref, enemy.Group_Text, enemy.Health));

        // The helicopter flies to the zone, fires at enemy squads there and leaves after 30 s.
        panel.Helic_Call_Open();
        panel.Ddown.value = 1;
        panel.t_IP_DropLabel.text = "Rostok";
        panel.Press_Apply_Perc();
        Assert.Equal(7000, mgc.Money);
        var heli = GameObject.Find("Helicopter(Clone)").GetComponent<Helicopter_Scripts>();
        Frames.Run(2, 1);
        // Frames.Run(2, 1) steps two seconds at Movespeed 1, so the helicopter has closed 2 units
        // of its starting distance of √104 ≈ 10.198 to Rostok. The expected value is about 8.198,
        // checked to three decimals.
        Assert.Equal(Math.Sqrt(104) - 2, Vector2.Distance(heli.transform.position, rostok.transform.position), 3);
        // The enemy must look hostile before the helicopter fires. C_Enemy is set to red, the
        // Zombie side of the relation is made hostile, and both colours are refreshed.
        ms.C_Enemy = Color.red;
        zombie.Relative[0] = -5000;
        zombie.RefreshColor();
        enemy.RefreshColor();
        Frames.Send(heli.gameObject, "OnTriggerEnter2D", enemy.GetComponent<CircleCollider2D>());
        Frames.Run();
        Assert.Equal(40, enemy.Health);
        // After thirty one-second steps the helicopter has destroyed itself, and the destroyed
        // object converts to false.
        Frames.Run(30, 1);
        Assert.False(heli);

        // The group's free squad sent on an enemy's base is paid for.
        zombie.Base_Local = rostok.gameObject;
        var ally = Squad(null, "Duty");
        panel.Attack_enemy_Open();
        panel.Ddown.value = 2;
        panel.t_IP_DropLabel.text = "Zombie group";
        panel.Press_Apply_Perc();
        Assert.Equal(rostok.transform.position, ally.Mover.position);
        Assert.Equal(6000, mgc.Money);
    }

    // ---- faction tasks ----

    [Fact]
    public void FactionTaskIsOfferedAcceptedShownAndCancelled()
    {
        var duty = Faction("Duty", 1);
        // The greeting uses index 1, "Trader", when a task is offered and index 2, "Guard", when
        // the task's giver opens the board again.
        duty.NameSquadeText = new[] { "Boss", "Trader", "Guard" };
        // The board prefab has three mission slots, each pointing its MainParent back at the
        // board.
        var board = Prefab("Tasks", typeof(Task_Panel_Scripts)).GetComponent<Task_Panel_Scripts>();
        Fill(board, "PanelSureGet", "PanelMission", "Pan_CalcelTask");
        board.Array_Mission_Prime = Enumerable.Range(0, 3).Select(i => Fill(Slot<Task_mission_Scripts>(board, "Task" + i)))
            .Select(t => { t.MainParent = board.gameObject; return t.gameObject; }).ToArray();
        var diplomacy = Build<FriendPanel_Scripts>("Diplomacy");
        diplomacy.PrefabTask = board.gameObject;
        diplomacy.MGC_TargetGroup = duty.gameObject;
        // Time is stopped so the test can check that accepting a task sets timeScale back to 1.
        Time.timeScale = 0;

        // Press_Task opens a clone of the board, and after one frame the diplomacy panel itself is
        // gone.
        diplomacy.Press_Task();
        Frames.Run();
        Assert.False(diplomacy);
        var open = GameObject.Find("Tasks(Clone)").GetComponent<Task_Panel_Scripts>();
        Assert.Equal("Trader: E230", open.T_hello.text);
        Assert.True(open.PanelMission.activeSelf);
        var task = open.Array_Mission_Prime[2].GetComponent<Task_mission_Scripts>();
        Assert.InRange(task.MissioClass, 1, 2);
        // The expected reward is 1000 plus a unit price times Item_kol. The price is 10 for class
        // 2, 9000 for item 1 and 1000 otherwise. For example, class 1, item 1 and 3 items give
        // 1000 + 27000 = 28000.
        int price = task.MissioClass == 2 ? 10 : task.Item_Index == 1 ? 9000 : 1000;
        Assert.Equal(1000 + price * task.Item_kol, task.RewardBaks);

        // Clicking a task opens the confirmation panel. Accepting copies the task into the ms.MT_*
        // fields and names Duty as the group.
        task.OnPointerClick(null);
        Assert.True(open.PanelSureGet.activeSelf);
        open.Accept_Mission();
        Assert.Equal((task.MissioClass, task.Item_Index, task.Item_kol, task.RewardBaks, "Duty"),
            (ms.MT_Class, ms.MT_ItemIndex, ms.MT_Item_Kol, ms.MT_Reward, ms.MT_Group));
        Assert.Equal(task.t_Name_Mis.text, Said("Mes_Top"));
        Assert.True(ms.t_Mis_Two.gameObject.activeSelf);
        Assert.EndsWith("E236Duty group", ms.t_Mis_Two.text);
        // After one frame the board has closed itself and time runs again.
        Frames.Run();
        Assert.False(open);
        Assert.Equal(1, Time.timeScale);

        // The group that gave the task lets the player drop it.
        open = UnityEngine.Object.Instantiate(board.gameObject).GetComponent<Task_Panel_Scripts>();
        open.MGC_Misiioner = duty.gameObject;
        open.Refresh();
        Assert.Equal("Guard: E232", open.T_hello.text);
        Assert.True(open.Pan_CalcelTask.activeSelf);
        var shown = ms.t_Mis_Two.text;
        // Cancelling clears MT_Class and MT_Group. The bottom message repeats the task line that
        // was shown before the cancel.
        open.PRess_Cancel_Mission();
        Assert.Equal((0, ""), (ms.MT_Class, ms.MT_Group));
        Assert.Equal(shown, Said("Mes_Bot"));
    }

    // ---- PDA ----

    // A text row of a list, with the "Sel" mark that shows the chosen one.
    T Row<T>(MonoBehaviour panel, string name) where T : MonoBehaviour
    {
        // The row starts with "Sel" hidden; picking a mission turns on that row's mark and turns
        // off the mark on the row picked before.
        var row = Slot<T>(panel, name);
        row.gameObject.AddComponent<Text>();
        new GameObject("Sel").transform.SetParent(row.transform);
        row.transform.Find("Sel").gameObject.SetActive(false);
        return row;
    }

    [Fact]
    public void PdaListsMissionsSquadsWarAndStatisticsAndPointsTheCamera()
    {
        var duty = Faction("Duty", 1);
        // Farm and Rostok belong to Duty, while Bridge belongs to Stalker, the group that owns the
        // player's base. Only Duty's zones are expected in the mission lists.
        var troops = Zone("Farm", "Duty", "", 1);
        var control = Zone("Bridge", "Stalker", "", 2);
        var dutyBase = Zone("Rostok", "Duty", "Duty", 3);
        duty.Base_Local = dutyBase.gameObject;
        mgc.Base_Local = Zone("Camp", "Stalker", "Stalker", 4).gameObject;
        var map = GameObject.FindWithTag("GlobalMap").GetComponent<MapMisPfb_scripts>();
        map.Local_Troops = new[] { troops.gameObject };
        map.Local_Control = new[] { control.gameObject };
        map.Local_Base = new[] { dutyBase.gameObject };
        var follow = MapCamera();
        // One stored warning plus MesCount 1: opening the PDA moves it into a PrefMes clone,
        // deletes the key and hides the counter text.
        PlayerPrefs.SetString("Wmes_0", "Duty attacks");
        ms.MesCount = 1;

        var pda = Build<WarPanel_Scripts>("PDA", typeof(Animator));
        pda.tag = "AllPanel";
        Fill(pda, "Panel_Mission", "SubPanel_Troop", "SubPanel_Control", "SubPanel_Base", "ContentSquades", "Panel_Squades",
            "War_Panel", "Mes_Panel", "PrefMes");
        // Five slots for warning messages, all empty at the start.
        pda.MesWarningArray = new GameObject[5];
        new GameObject("txt").AddComponent<Text>().transform.SetParent(pda.PrefMes.transform);
        // Each mission list gets two rows, so a list shows at most two zones.
        Text[] Rows(string name) => Enumerable.Range(0, 2).Select(i => Row<PDA_Mission_Scripts>(pda, name + i).GetComponent<Text>()).ToArray();
        pda.t_TroopsMis_Array = Rows("T");
        pda.t_ControlMis_Array = Rows("C");
        pda.t_BaseMis_Array = Rows("B");
        // The war row has TNG, TNB and GS children and stays hidden until the war panel is shown;
        // TNB then carries the enemy base name "Rostok".
        var enemyRow = Slot<Slider>(pda, "Enemy0").gameObject;
        foreach (var child in new[] { "TNG", "TNB", "GS" }) new GameObject(child).transform.SetParent(enemyRow.transform);
        enemyRow.transform.Find("TNG").gameObject.AddComponent<Text>();
        enemyRow.transform.Find("TNB").gameObject.AddComponent<Text>();
        enemyRow.transform.Find("GS").gameObject.AddComponent<Slider>();
        enemyRow.SetActive(false);
        pda.ArrayGroupEnemyonWar = new[] { enemyRow };
        pda.Prefab_SquadePoint = Fill(Prefab("Point", typeof(PDA_Squade_Scripts)).GetComponent<PDA_Squade_Scripts>()).gameObject;
        var info = Build<InfoPanelScripts>("Info");
        info.transform.SetParent(pda.transform);
        pda.Info_Panel = info.gameObject;
        Fill(info);
        // Three hero icons and three stat texts for the statistics panel.
        info.ic_Hero = new[] { Make<Image>("H0"), Make<Image>("H1"), Make<Image>("H2") };
        info.Act_Stat = new[] { Make<Text>("S0"), Make<Text>("S1"), Make<Text>("S2") };
        pda.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("E93", pda.t_MP_title.text);
        Assert.Equal("Duty attacks", pda.PrefMes.transform.parent.Cast<Transform>().Last().Find("txt").GetComponent<Text>().text);
        Assert.False(PlayerPrefs.HasKey("Wmes_0"));
        Assert.False(ms.t_CountMesText.enabled);

        // Missions: the zones the player does not hold; picking one makes it the target.
        pda.Press_Show_MisPanel();
        Assert.Equal(new[] { "E89Farm", "" }, pda.t_TroopsMis_Array.Select(t => t.text));
        Assert.Equal(new[] { "", "" }, pda.t_ControlMis_Array.Select(t => t.text));
        Assert.Equal("E89Rostok", pda.t_BaseMis_Array[0].text);
        pda.t_BaseMis_Array[0].GetComponent<PDA_Mission_Scripts>().Press_MisText();
        Assert.Same(dutyBase.gameObject, ms.TargetLocal);
        Assert.Equal("E41Rostok", ms.t_Mis_Global_text.text);
        Assert.Equal(dutyBase.transform.position, ms.MisChecker.transform.position);
        pda.t_TroopsMis_Array[0].GetComponent<PDA_Mission_Scripts>().Press_MisText();
        Assert.False(pda.t_BaseMis_Array[0].transform.Find("Sel").gameObject.activeSelf);
        Assert.True(pda.t_TroopsMis_Array[0].transform.Find("Sel").gameObject.activeSelf);
        // More unheld control zones than rows: the rows fill and the rest go unlisted.
        map.Local_Control = new[] { Zone("Mill", "Duty", "", 5), Zone("Depot", "Duty", "", 6), Zone("Dam", "Duty", "", 7) }.Select(z => z.gameObject).ToArray();
        pda.Press_Show_MisPanel();
        Assert.Equal(new[] { "E89Mill", "E89Depot" }, pda.t_ControlMis_Array.Select(t => t.text));

        // Squads: one row for each of the player's squads, hurt ones marked.
        var mine = Squad(null);
        mine.Health = 60;
        Squad(null, "Duty");
        pda.Press_Show_SquadesPanel();
        var point = pda.ContentSquades.transform.Cast<Transform>().First().GetComponent<PDA_Squade_Scripts>();
        Assert.Equal(1, pda.ContentSquades.transform.Cast<Transform>().Count());
        Assert.Equal("E88", point.t_sost_squade.text);
        // ShowButton points the map camera at the squad and plays the PDA's "Close" state.
        point.ShowButton();
        Assert.Same(mine.transform, follow.ObjectLook);
        Assert.Equal("Close", pda.GetComponent<Animator>().PlayedState);

        pda.Press_Show_WarPanel();
        Assert.True(enemyRow.activeSelf);
        Assert.Equal("Rostok", enemyRow.transform.Find("TNB").GetComponent<Text>().text);

        // Statistics; "my base" closes the PDA and shows the base.
        Time.timeScale = 0;
        mgc.Kill = 4;
        pda.Press_InfoPanel();
        Assert.Equal("E184", info.t_killenemy.text);
        Assert.Equal("E118", info.Act_Stat[0].text);
        info.SendMeMyBase();
        Assert.Same(mgc.Base_Local.transform, follow.ObjectLook);
        Assert.Equal(1, Time.timeScale);
    }

    // ---- travel ----

    [Fact]
    public void TravelSavesCarriesThePlayersSquadsAndAsksForTheNextSector()
    {
        // Names and prefabs line up by index; the arrow's NextLocal_Index 1 points at "Factory".
        slv.Name_Maps = new[] { "Swamp", "Factory" };
        slv.Prb_Maps = new[] { Prefab("Swamp"), Prefab("Factory") };
        var creator = Creater();
        slv.creatorSquade = ms.CreatorPanel = creator.gameObject;
        var changer = Fill(Prefab("Changer", typeof(LocalChangerManager)).GetComponent<LocalChangerManager>());
        changer.AllmapSpriteprewiew = new[] { new Sprite(), new Sprite() };
        changer.PrefabChangerMap = Fill(Prefab("Loading", typeof(SceneChangerScripta)).GetComponent<SceneChangerScripta>()).gameObject;
        ms.PrefabMapChanger = changer.gameObject;
        var arrow = Build<LocalChangerArrowScripts>("Troop", typeof(Image));
        arrow.NextLocal_Index = 1;
        arrow.gameObject.SetActive(true);
        // The player's squad starts under C_NPC. The Press_GO checks later expect it detached,
        // retagged "SquadeDD" and with its collider off.
        var mine = Squad(GameObject.Find("C_NPC").transform);
        mine.SquadeMain = mine.gameObject;
        mine.MySquade = true;
        var other = Squad(null, "Duty");
        Frames.Run();
        // Both squads enter, but only the player's is recorded; Where(g => g) skips empty or
        // destroyed slots.
        Frames.Send(arrow.gameObject, "OnTriggerEnter2D", mine.GetComponent<CircleCollider2D>());
        Frames.Send(arrow.gameObject, "OnTriggerEnter2D", other.GetComponent<CircleCollider2D>());
        Assert.Equal(new[] { mine.gameObject }, arrow.ArraySquadeDD.Where(g => g));

        // A squad in training is refunded before the save.
        var card = Card(creator);
        card.gameObject.SetActive(true);
        Frames.Run();
        card.Press_Create_Squade();
        // The travel dialog pauses time, names the target map, and Press_GO resumes it.
        arrow.Onclick();
        var dialog = GameObject.Find("Changer(Clone)").GetComponent<LocalChangerManager>();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(("Factory", "E42 E73"), (dialog.t_GoToText.text, dialog.t_Descr.text));

        dialog.Press_GO();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(10000, mgc.Money);
        // The target map's name and index are stored in PlayerPrefs, and the save file is written
        // under persistentDataPath.
        Assert.Equal(("Factory", 1), (PlayerPrefs.GetString("W3_Map"), PlayerPrefs.GetInt("W3_MapIndex")));
        Assert.Equal(("SquadeDD", false), (mine.tag, mine.GetComponent<CircleCollider2D>().enabled));
        Assert.Null(mine.transform.parent);
        Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/SysfileWarGroups3.dg"));
        Assert.Equal(10000, SaveClasses.current.GroupsArray[0].Money);
        var loading = GameObject.Find("Loading(Clone)").GetComponent<SceneChangerScripta>();
        Assert.Equal("Factory", loading.T_LoadText.text);
        // The loading screen shows the map name and then requests the "Game" scene.
        loading.LoadScene();
        Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.Requested);
    }

    // ---- tutorial ----

    Test_Squade_Scripts StudySquad(Study_Scripts study, string name, string pref, bool active)
    {
        // The squad's active state is set before its components are added, so the enemy squads
        // stay hidden until Enable_Squade.
        var go = new GameObject(name) { tag = "Squade" };
        go.SetActive(active);
        go.AddComponent<CircleCollider2D>();
        var sq = go.AddComponent<Test_Squade_Scripts>();
        sq.MainGo = go;
        sq.StudyScriptsGo = study.gameObject;
        sq.Group_Pref = pref;
        // Weapon 1 (damage 10 in the tutorial test) against Health 20 means two hits take a squad
        // down.
        sq.Weapon = items.WeaponArray[1];
        sq.Move = sq.Death = sq.Attack = new[] { new AudioClip() };
        sq.Warriors = new[] { new GameObject(name + "Warrior") };
        sq.Warriors[0].AddComponent<Image>().color = Color.red;
        sq.Warriors[0].AddComponent<WarriorScripts>().MyMover = sq.Mover = new GameObject(name + "Mover").transform;
        sq.Enemy_Warriors = new GameObject[1];
        sq.ActivWarrior = 1;
        sq.Health = sq.OldHealth = 20;
        return sq;
    }

    [Fact]
    public void TutorialRunsTheMoveCaptureAndKillMissionsAndStartsTheCampaign()
    {
        // With damage 10, each 20-health enemy squad falls within the three seconds the kill loop
        // allows.
        items.WeaponArray[1].GetComponent<WeaponScripts>().Damage = 10;
        items.WeaponArray[1].GetComponent<WeaponScripts>().PrefabBullet = Prefab("Bullet", typeof(BulletScripts));
        MapCamera();
        var study = Build<Study_Scripts>("Study", typeof(Animator));
        Fill(study, "MyBase", "NeutralPos", "EnemyBase", "My_R_squade", "My_S_Squade_1", "My_S_Squade_2", "PanelStudy_Mis",
            "PanelStudy_Done", "TargetMoveMis", "PanelMisZahvat", "PanelMisZahvatDOne", "Panel_Killmis", "Panel_Kill_MisDone");
        study.Array_Study_Text = new[] { Make<Text>("Lesson0") };
        study.TextENG = new[] { "Drag the squad" };
        var loader = Prefab("Loader");
        new GameObject("Core").AddComponent<Small_Loader_Scripts>().transform.SetParent(loader.transform);
        study.PrefabLoader = loader;
        study.gameObject.SetActive(true);
        var mine = StudySquad(study, "Monolith", "Monolith", true);
        mine.MySquade = true;
        study.En_Squade_1 = StudySquad(study, "Enemy1", "Duty", false).gameObject;
        study.En_Squade_2 = StudySquad(study, "Enemy2", "Duty", false).gameObject;
        // The first frame stores "Std" = 1 and shows the English lesson text.
        Frames.Run();
        Assert.Equal(1, PlayerPrefs.GetInt("Std"));
        Assert.Equal("Drag the squad", study.Array_Study_Text[0].text);

        study.Press_Next();
        Assert.True(study.GetComponent<Animator>().GetBool("Next"));
        // After fifty frames the zoom has settled at orthographicSize 1.3.
        study.ZoomToBase();
        Frames.Run(50);
        Assert.Equal(1.3f, Camera.main.orthographicSize, 3);

        // Move: the squad reaches the mark.
        var mark = new GameObject("MoveTargetMission").AddComponent<CircleCollider2D>();
        Frames.Send(mine.gameObject, "OnTriggerEnter2D", mark);
        Assert.True(study.PanelStudy_Done.activeSelf);
        Assert.False(study.TargetMoveMis.activeSelf);

        // Capture: the squad stands in the halt until the bar fills.
        var halt = new GameObject("Halt") { tag = "Local" }.AddComponent<Test_Local_Scripts>();
        halt.gameObject.AddComponent<Image>();
        halt.MisGetPolustanok = true;
        halt.ZahvatPFB = Prefab("Bar", typeof(Image), typeof(ZahvatPrecess_Scripts));
        halt.ZahvatPFB.GetComponent<Image>().fillAmount = 0;
        halt.ZahvatEndPfb = Prefab("Done");
        Frames.Send(mine.gameObject, "OnTriggerEnter2D", halt.gameObject.AddComponent<CircleCollider2D>());
        Assert.True(halt.Zahvat);
        // After 21 one-second steps the halt belongs to Monolith, takes the warrior's red colour,
        // and its "ZP" bar child is gone.
        Frames.Run(21, 1);
        Assert.Equal(("Monolith", Color.red), (halt.GroupsColl, halt.GetComponent<Image>().color));
        Assert.True(study.PanelMisZahvatDOne.activeSelf);
        Assert.Null(halt.transform.Find("ZP"));

        // Kill: two enemy squads come to the base and fall.
        study.Enable_Squade();
        Assert.True(study.En_Squade_1.activeSelf);
        foreach (var enemy in new[] { study.En_Squade_1, study.En_Squade_2 })
        {
            Frames.Send(mine.gameObject, "OnTriggerEnter2D", enemy.GetComponent<CircleCollider2D>());
            Frames.Run(3, 1);
            Assert.False(enemy);
        }
        Assert.Equal(2, study.KillEnemy);
        Assert.True(study.Panel_Kill_MisDone.activeSelf);

        // ToNewGame spawns the loader; its Core child requests the "NewCompaning" scene.
        study.ToNewGame();
        var core = GameObject.Find("Loader(Clone)").transform.Find("Core").GetComponent<Small_Loader_Scripts>();
        core.LoadScene();
        Assert.Equal("NewCompaning", UnityEngine.SceneManagement.SceneManager.Requested);
    }

    // ---- ads and links ----

    [Fact]
    public void AdPanelOffersLoadedAdsAndPaysTheGroupForWatchingThem()
    {
        var panel = Fill(Build<Ads_Panel_Script>("AdsPanel"));
        // Both buttons are forced off so the test can see loaded ads turn them on.
        panel.But_Inter.interactable = panel.But_Video.interactable = false;
        var ads = Build<Ads_Script>("Ads");
        ads.Ads_Panel = panel.gameObject;
        panel.Ads = ads.gameObject;
        panel.gameObject.SetActive(true);
        ads.gameObject.SetActive(true);
        Frames.Run();

        // A video requested twice still pays once when it is watched.
        ads.request_video();
        ads.request_video();
        ads.request_inter_time();
        Assert.False(panel.But_Video.interactable);
        Frames.Run();
        Assert.True(panel.But_Video.interactable);
        Assert.True(panel.But_Inter.interactable);
        panel.Press_Show_Video();
        Assert.Equal(20000, mgc.Money);
        panel.Press_Show_Inter();
        Assert.Equal(25000, mgc.Money);
        Assert.False(panel.But_Inter.interactable);

        // Without network the ads fail to load and the panel keeps its buttons off.
        Application.internetReachability = NetworkReachability.NotReachable;
        panel.But_Inter.interactable = panel.But_Video.interactable = true;
        ads.request_inter_infinity();
        ads.request_video();
        Frames.Run();
        Assert.False(panel.But_Inter.interactable);
        Assert.False(panel.But_Video.interactable);
        Assert.Equal(25000, mgc.Money);
    }

    [Fact]
    public void RewardPanelPaysForTheVideoAndTheInterstitialAndLinksOpenTheirPages()
    {
        var creator = Creater();
        var card = Card(creator);
        card.gameObject.SetActive(true);
        // Both creator entries are the same card, so its T_TopMoney shows the group's money after
        // each payout.
        ms.ClassSquadeCreater = new[] { card.gameObject, card.gameObject };
        var reward = Fill(Build<Reward_Panel_Scripts>("Reward"), "Panel_Get_Rew");
        reward.Panel_Get_Rew.SetActive(false);
        reward.gameObject.SetActive(true);
        Frames.Run();
        // The first frame fills the English labels.
        Assert.Equal("Reward for watching the video.", reward.tv_name.text);
        Assert.Equal("Ad is ready, pleas click here!", reward.tv_sbuttontext.text);
        Assert.Equal("Advertising is ready, click here!", reward.ti_sbuttontext.text);

        reward.ShowRewardBasedVideo();
        Assert.True(reward.Panel_Get_Rew.activeSelf);
        Assert.Equal(17500, mgc.Money);
        Assert.Equal("$ 17500", card.T_TopMoney.text);
        // The interstitial adds 2500 (17500 to 20000). A second video on the same panel pays
        // nothing.
        reward.Show_RewardInterstitial();
        Assert.Equal(20000, mgc.Money);
        reward.ShowRewardBasedVideo();
        Assert.Equal(20000, mgc.Money);
        // A panel closed and opened again pays for its video once.
        reward.Destroy();
        Frames.Run();
        reward = Fill(Build<Reward_Panel_Scripts>("Reward"), "Panel_Get_Rew");
        reward.gameObject.SetActive(true);
        Frames.Run();
        reward.ShowRewardBasedVideo();
        Assert.Equal(27500, mgc.Money);

        // The promo banner and the messages' store button open their pages.
        var promo = Fill(Build<MM_ADSITEM_Scripts>("Promo"), "titlepanel");
        promo.Array_Icons_ADSs = new Sprite[1];
        promo.Array_NameADS_en = new[] { "Our group" };
        promo.Array_DescrADS_en = new[] { "Join us" };
        promo.FB = new Sprite();
        promo.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal(("Our group", "Open"), (promo.t_Title_ADS.text, promo.t_link_ADS.text));
        Assert.Same(promo.FB, promo.Icon_ADS.sprite);
        promo.Press_Link();
        Assert.Equal("https://www.facebook.com/groups/sellevel", Application.OpenedURL);
        var message = UnityEngine.Object.Instantiate(ms.Prefab_Panl_Message).GetComponent<PanelMessage_Scripts>();
        message.GoToPlayMarket();
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.OpenedURL);
    }
}
