/*
 * Builds the sector scene that every test in SectorTests starts from and tests its core play: the
 * loader's start, zone capture, warrior combat with squads and mutants, the bot group, the
 * blowout, artifact search and radiation. Sector() fills an item catalog, a voice set, a camera,
 * the game UI, two groups each holding one local, and a Loader object inactive while MainScript,
 * Language_Scripts and the prefabs are set on it. It activates the loader, then the groups, and
 * runs one frame, so each script starts with everything in place. Squad, First and Body then make
 * squads through MainScript and reach their first warrior and its body collider, which tests send
 * to triggers by hand.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The Loader generation's sector game: a sector scene with its loader object, two groups at war
// (0 the player's, 1 a bot) each holding one local, and the prefabs that the scene gives MainScript.
public partial class SectorTests : Scene
{
    /// <summary>
    /// Set by Sector() for each test; locals and gcs are indexed by group id, group 0 being the
    /// player's.
    /// </summary>
    MainScript msc;
    Language_Scripts lngc;
    Items items;
    Local_Scripts[] locals;
    Groups_Scripts[] gcs;
    GameUI_Scripts ui;
    GameObject prefabs;

    // A prefab: kept under an inactive holder, so that it is out of play and its copies start active.
    GameObject Prefab(string name, string tag = "Untagged") { var go = new GameObject(name) { tag = tag }; go.transform.SetParent(prefabs.transform); return go; }

    void Sector(int mode = 1, bool bot = false)
    {
        // IdGroup 0 makes group 0 the player's; IdGame picks the mode, 1 unless a test asks for 2.
        PlayerPrefs.SetInt("IdGroup", 0);
        PlayerPrefs.SetInt("IdGame", mode);
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        items = Make<Items>("Items");
        // One pistol with damage 40, one armor, one artifact priced 300 and Equip entries up to id
        // 30, so the quest ids 15 to 27 and the operation's id 30 exist.
        items.all_weapon.Add(new Weapon_Class { Name = "Pistol", Damage = 40, Range = 1, Speed = 1, Bullet = Prefab("Bullet").AddComponent<BulletScripts>().gameObject });
        items.all_armore.Add(new Armore_Class { Name = "Jacket", Armore = 50, RadResist = 50 });
        items.all_artifact.Add(new Artifact_Class { Name = "Stone", Price = 300 });
        for (int i = 0; i < 31; i++) items.all_equip.Add(new Equip_Class { Name = "Bread", Price = 10 });
        // Three mutant types, each with its own attack and death sound.
        items.array_all_mutant = Enumerable.Range(0, 3).Select(i => new Monster { AttackSound = Clips(), DeathSound = Clips() }).ToArray();
        var voice = Make<VoicePref_Scripts>("Voice");
        voice.ArrayGroup_voice = new[] { new VoicePref_Scripts.GroupVoice { Attack = Clips(), Move = Clips(), Spawn = Clips(), Kill = Clips(), Death = Clips(), CapturePoint = Clips() } };
        voice.ambientDay = voice.ambientNight = voice.ShootDistanceArray = Clips();
        voice.BlowMes_Phase_1 = voice.BlowMes_Phase_2 = voice.BlowMes_Phase_3 = Clips(3);

        var cam = Make<Camera>("Camera");
        cam.tag = "MainCamera";
        // The camera is tagged MainCamera so that Camera.main finds it and its scroll script.
        cam.orthographicSize = 3;
        cam.gameObject.AddComponent<Camera_Scroll_Scr>();
        Make<Image>("MapTexture").tag = "Maptextures";
        ui = Make<GameUI_Scripts>("GameUI");
        ui.LocalPanel = new GameObject("LocalPanel");
        ui.SquadePanel = new GameObject("SquadePanel");
        ui.SquadeInformer = new GameObject("SquadeInformer");
        // The UI panels start hidden; the asserts watch a tap or click turn them on.
        ui.LocalPanel.SetActive(false); ui.SquadePanel.SetActive(false); ui.SquadeInformer.SetActive(false);
        Fill(ui.SquadeInformer.AddComponent<SquadeInformerPanelScripts>());

        gcs = new Groups_Scripts[2];
        locals = new Local_Scripts[2];
        for (int g = 0; g < 2; g++)
        {
            locals[g] = Make<Local_Scripts>("Local" + g);
            locals[g].gameObject.AddComponent<Image>();
            locals[g].gameObject.AddComponent<SphereCollider>();
            locals[g].LocalId = g;
            // Each local starts held by its own group (IdGpCapture) and sits four units from the
            // other along x.
            locals[g].IdGpCapture = g;
            locals[g].NameLocal = "Local " + g;
            locals[g].transform.position = new Vector3(4 * g, 0, 0);
            gcs[g] = Build<Groups_Scripts>("Group" + g);
            gcs[g].IdGroup = g;
            gcs[g].Name_Groups = "Group " + g;
            gcs[g].Relative = new[] { 0, 0 };
            // A group counts itself as 0 and the other group as -5000, which makes them enemies.
            gcs[g].Relative[1 - g] = -5000;
            gcs[g].BaseLocal = locals[g].gameObject;
            gcs[g].LocalCapture = 1;
            // One warrior kind, Rookie, so rank id 0 in a squad makes a rookie.
            gcs[g].ArrayWarrior = new[] { new SquadeGroup_Class { Name = "Rookie", ArrayIcon = new[] { new Sprite() } } };
        }

        // The loader object stays inactive until every field is set, so its scripts wake with the
        // full scene.
        var go = new GameObject("Loader");
        go.SetActive(false);
        go.AddComponent<Loader>().pref_voice = voice.gameObject;
        lngc = go.AddComponent<Language_Scripts>();
        lngc.sector_event_lang = new[] { Res("sector_event_lang.txt") };
        lngc.Items_Prefab = items.gameObject;
        lngc.GameUI = ui.gameObject;
        lngc.MapCnvs = new GameObject("Map").transform;
        lngc.LocalsArray = locals.Select(l => l.gameObject).ToArray();
        msc = go.AddComponent<MainScript>();
        // A single AudioSource serves every sound channel of MainScript.
        msc.AS_Ambient = msc.AS_Fight = msc.AS_Interface = msc.AS_Replic = msc.AS_Music = go.AddComponent<AudioSource>();
        msc.back_music = Clips();
        msc.cl_my = Color.green; msc.cl_enemy = Color.red; msc.cl_neutral = Color.yellow;
        msc.AllGC = gcs.Select(g => g.gameObject).ToArray();

        var sq = Prefab("Squade", "squade").AddComponent<Squade_Scripts>();
        // Every squad made from this prefab gets three inventory slots.
        sq.Inventory = Enumerable.Range(0, 3).Select(i => new InventItem_Class()).ToArray();
        msc.Prefab_Squade = sq.gameObject;
        // The warrior prefab's child Body, tagged warrior, carries the collider that locals and
        // other warriors see in their triggers.
        var w = Prefab("Warrior", "wrc");
        w.SetActive(false);
        w.AddComponent<SphereCollider>();
        w.AddComponent<Warrior_Scripts>().Health = 100;
        var body = new GameObject("Body") { tag = "warrior" };
        body.AddComponent<SphereCollider>();
        body.transform.SetParent(w.transform);
        msc.Prefab_Warrior = w;
        msc.Prefab_CapturePoint = Prefab("CapturePoint");
        msc.Prefab_CapturePoint.SetActive(false);
        msc.Prefab_CapturePoint.AddComponent<Image>();
        msc.Prefab_CapturePoint.AddComponent<CapturePoint_Scripts>();
        msc.Prefab_Flag = Prefab("Flag");
        msc.Prefab_DeathCorpse = Prefab("Corpse");
        msc.Prefab_DeathCorpse.AddComponent<Trader_Scripts>();
        msc.prefab_panel_message = Prefab("PanelMessage");
        msc.prefab_panel_message.AddComponent<Message_Scripts>().t_message = Make<Text>("t_panel_message");
        msc.prefab_small_message = Prefab("FastMessage");
        msc.prefab_small_message.SetActive(false);
        msc.prefab_small_message.AddComponent<Message_Scripts>().t_message = Make<Text>("t_message");
        msc.LineRender = new GameObject("Line");
        msc.LineRender.AddComponent<LineRenderer>();
        msc.LineRender.AddComponent<MoveLiner_Scripts>();
        msc.LineRender.SetActive(false);
        msc.m_circle_distane_attack = new GameObject("Circle");
        // Only when asked does the bot group get its bot script.
        if (bot) gcs[1].gameObject.AddComponent<Bot_gc_Scripts>();
        // The loader is activated before the groups, then one frame lets all of them start.
        go.SetActive(true);
        foreach (var g in gcs) g.gameObject.SetActive(true);
        Frames.Run();
    }

    FastGame_EndPfb_Spripts EndCard()
    {
        var card = Prefab("EndCard").AddComponent<FastGame_EndPfb_Spripts>();
        card.t_title_endgame = Make<Text>("t_title_endgame");
        card.t_resinfo = Make<Text>("t_resinfo");
        return card;
    }

    GameObject Squad(int group, Vector3 at, int warriors = 1)
    {
        // Rank id 999 marks an empty place, so the squad has one rookie, or two when warriors is
        // above 1.
        var newsq = new CreaterSqClass { NameSq = "Sq" + group, Warrior_Array_idsrank = new[] { 0, warriors > 1 ? 0 : 999, 999, 999 } };
        return msc.create_new_squade(newsq, group, new Vector2(0, 0), at);
    }

    static Warrior_Scripts First(GameObject squad) { return squad.GetComponent<Squade_Scripts>().Warriors[0].GetComponent<Warrior_Scripts>(); }
    /// <summary>
    /// A warrior's first child is its Body, whose collider is passed to OnTriggerEnter.
    /// </summary>
    static SphereCollider Body(Warrior_Scripts w) { return w.transform.Cast<Transform>().First().GetComponent<SphereCollider>(); }

    [Fact]
    public void SectorStartSetsTheLoaderAndAWarriorCapturesAZoneAndOpensItsWay()
    {
        Sector();
        // Starting the sector puts MainScript, the language script and the items into Loader's
        // static fields and makes group 0 MainScript's MGC.
        Assert.Same(msc, Loader.msc);
        Assert.Same(lngc, Loader.lngc);
        Assert.Same(items, Loader.itmc);
        Assert.NotNull(Loader.Voice);
        Assert.Equal("Squad", lngc.EventsText[6]);
        Assert.Same(gcs[0].gameObject, msc.MGC);
        // The bot's local is shown in the enemy colour set on MainScript.
        Assert.Equal(Color.red, locals[1].GetComponent<Image>().color);

        // Clicking a local makes it the UI's informer and opens the local panel.
        locals[1].OnPointerClick(null);
        Assert.Same(locals[1].gameObject, ui.Informer);
        Assert.True(ui.LocalPanel.activeSelf);

        // The way panel prefab and a hidden Way to local 0 are given before the capture, since
        // entering the zone shows them.
        var wayPanel = Prefab("WayPanel").AddComponent<WayPanel_Scripts>();
        wayPanel.t_name_local = Make<Text>("t_name_local");
        wayPanel.ic_local = Make<Image>("ic_local");
        lngc.Prefab_WayPanel = wayPanel.gameObject;
        locals[1].Way = new GameObject("Way");
        locals[1].Way.AddComponent<Way_Scripts>().IdNextLocal = 0;
        locals[1].Way.SetActive(false);

        var squad = Squad(0, locals[1].transform.position);
        // A player's warrior body entering the enemy local turns off its collider, shows the Way
        // and opens a pausing way panel that names local 0.
        Frames.Send(locals[1].gameObject, "OnTriggerEnter", Body(First(squad)));
        Assert.False(locals[1].GetComponent<SphereCollider>().enabled);
        Assert.True(locals[1].Way.activeSelf);
        Assert.Equal("LOCAL 0", wayPanel.t_name_local.text);
        Assert.Equal(0, Time.timeScale);

        GameObject.Find("WayPanel(Clone)").GetComponent<WayPanel_Scripts>().press_close_panel();
        Assert.Equal(1, Time.timeScale);
        // After the panel closes and 25 one-second frames pass, the capture is done: the local is
        // group 0's and green, the counts move from 1 and 1 to 2 and 0, and group 1 loses its
        // base.
        Frames.Run(25, 1f);
        Assert.Equal(0, locals[1].IdGpCapture);
        Assert.Equal(Color.green, locals[1].GetComponent<Image>().color);
        Assert.Equal(2, gcs[0].LocalCapture);
        Assert.Equal(0, gcs[1].LocalCapture);
        Assert.Null(gcs[1].BaseLocal);
        Assert.True(locals[1].GetComponent<SphereCollider>().enabled);

        // Clicking the way sends the camera to local 0 at the origin, at height 10.
        locals[1].Way.GetComponent<Way_Scripts>().OnPointerClick(null);
        Assert.Equal(new Vector3(0, 10, 0), Camera.main.GetComponent<Camera_Scroll_Scr>().PositionFollow);
    }

    [Fact]
    public void WarriorIsTappedDraggedAndKillsAnEnemyWhoseSquadGoes()
    {
        Sector();
        // Two warriors in the player's squad, half a unit from one enemy warrior; the group counts
        // both in WarriorInSector.
        var mine = Squad(0, new Vector3(0, 0, 0), 2);
        var enemy = Squad(1, new Vector3(0.5f, 0, 0));
        var w = First(mine);
        Assert.Equal(2, gcs[0].WarriorInSector);

        // Pressing a warrior shows the informer with its squad's kind and health and the move
        // line.
        w.OnPointerDown(null);
        Assert.True(ui.SquadeInformer.activeSelf);
        Assert.Equal("Rookie", ui.SquadeInformer.GetComponent<SquadeInformerPanelScripts>().t_Name_Squade.text);
        Assert.Equal(w.Health, ui.SquadeInformer.GetComponent<SquadeInformerPanelScripts>().s_HP.value);
        Assert.True(msc.LineRender.activeSelf);
        w.OnBeginDrag(null);
        // Dragging to (2, 0, 3) sends both warriors of the squad within 0.2 of that point at their
        // default speed; releasing hides the informer.
        Input.mousePosition = new Vector3(2, 0, 3);
        w.OnDrag(null);
        w.OnEndDrag(null);
        foreach (var m in mine.GetComponent<Squade_Scripts>().Warriors)
            Assert.True(Vector3.Distance(new Vector3(2, 0, 3), m.GetComponent<Warrior_Scripts>().MovePosition) < 0.2f);
        Assert.Equal(w.mspeed_def, w.my_agent.speed);
        w.OnPointerUp(null);
        Assert.False(ui.SquadeInformer.activeSelf);

        var foe = First(enemy);
        // The enemy body in the trigger starts an attack: the warrior stops and the foe is set to
        // move to it.
        Frames.Send(w.gameObject, "OnTriggerEnter", Body(foe));
        Assert.True(w.Attack);
        Assert.Equal(0, w.my_agent.speed);
        Assert.Equal(w.transform.position, foe.MovePosition);
        // Within twelve seconds the foe dies, its squad is destroyed, group 1's count drops to 0,
        // and the player's group earns reward_stkkil and between 15 and 24 experience; the warrior
        // then moves again.
        Frames.Run(12, 1f);
        Assert.False(enemy);
        Assert.Equal(0, gcs[1].WarriorInSector);
        Assert.Equal(msc.reward_stkkil, gcs[0].money);
        Assert.InRange(gcs[0].Exp, 15, 24);
        Assert.False(w.Attack);
        Assert.Equal(w.mspeed_def, w.my_agent.speed);
    }

    [Fact]
    public void WarriorAndMutantFightUntilOneDies()
    {
        Sector();
        var w = First(Squad(0, new Vector3(0, 0, 0)));
        var mutant = Build<Monster_Scripts>("Mutant");
        mutant.tag = "monster";
        // Mutant damage 10 against an unarmored warrior, and armor 50 against the pistol's 40.
        mutant.Damage = 10;
        mutant.Armore = 50;
        mutant.TargetMove = w.transform;
        mutant.transform.position = new Vector3(0.2f, 0, 0);
        mutant.Activate();
        Frames.Send(w.gameObject, "OnTriggerEnter", mutant.gameObject.AddComponent<SphereCollider>());
        Assert.Same(mutant.transform, w.AttackTarget);
        // After one second each has hit once: the warrior loses 10, and the mutant 20, the
        // pistol's 40 halved.
        Frames.Run(1, 1f);
        Assert.Equal(90, w.Health);
        Assert.Equal(80, mutant.Health);
        // Eleven more seconds kill the mutant; by then the warrior is at 60.
        Frames.Run(11, 1f);
        Assert.False(mutant);
        Assert.Equal(60, w.Health);
    }

    [Fact]
    public void BotTrainsASquadSendsItAtTheEnemyZoneAndCallsItHomeWhenTheBaseFalls()
    {
        // Difficulty 2 is read from the dfc pref and is expected in the bot's private field.
        PlayerPrefs.SetInt("dfc", 2);
        Sector(bot: true);
        // The bots, which start before MainScript here, play at the menu's difficulty.
        Assert.Equal(2, typeof(Bot_gc_Scripts).GetField("difficult", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gcs[1].GetComponent<Bot_gc_Scripts>()));
        gcs[1].money = 5000;
        // With 5000 money the bot trains one squad within 21 seconds, spending down to 3000 to
        // 3500, and sends each of its warriors to the player's local.
        Frames.Run(21, 1f);
        var squads = GameObject.FindGameObjectsWithTag("squade");
        Assert.Single(squads);
        var sq = squads[0].GetComponent<Squade_Scripts>();
        Assert.Equal(1, sq.GroupId);
        Assert.Equal(sq.Warriors.Length, gcs[1].WarriorInSector);
        Assert.InRange(gcs[1].money, 3000, 3500);
        foreach (var w in sq.Warriors)
            Assert.True(Vector3.Distance(locals[0].transform.position, w.GetComponent<Warrior_Scripts>().MovePosition) < 0.4f);

        // Once the bot's base is gone, CheckOtherLocalForBase sends the warriors to local 1.
        locals[1].IdGpCapture = 0;
        gcs[1].BaseLocal = null;
        gcs[1].CheckOtherLocalForBase();
        foreach (var w in sq.Warriors)
            Assert.True(Vector3.Distance(locals[1].transform.position, w.GetComponent<Warrior_Scripts>().MovePosition) < 0.4f);

        // Training that ends while the base is lost makes no squad; with a base again it starts anew.
        gcs[1].money = 5000;
        // The training started without a base makes no squad; after the base is restored and
        // call_new_squades is called, a second squad comes.
        Frames.Run(21, 1f);
        Assert.Single(GameObject.FindGameObjectsWithTag("squade"));
        gcs[1].BaseLocal = locals[1].gameObject;
        gcs[1].call_new_squades();
        Frames.Run(21, 1f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("squade").Length);
    }

    [Fact]
    public void HoursBringTheBlowoutWhichKillsTheUnshelteredAndRefillsAnomalies()
    {
        Sector();
        var blow = Prefab("BlowOut").AddComponent<BlowOut_Script>();
        blow.clips_thunder = Clips();
        msc.Prefab_BlowOut = blow.gameObject;
        // A blowout due two hours on, with one-second hours.
        msc.HourToBlow = 2;
        msc.SecondsInHour = 1;
        var anomaly = Make<Anomalies_Scripts>("Anomaly");
        anomaly.tag = "anomal";
        var exposedSquad = Squad(0, new Vector3(0, 0, 0), 2);
        var exposed = First(exposedSquad);
        var sheltered = First(Squad(0, new Vector3(0, 0, 0)));
        sheltered.blowSafe = 1;

        // A single 60-second frame advances only one hour, so no blowout yet; two more seconds
        // bring it.
        Frames.Run(1, 60f);
        Assert.Equal(1, msc.Hour);
        Assert.Null(GameObject.Find("BlowOut(Clone)"));
        Frames.Run(2, 1f);
        var b = GameObject.Find("BlowOut(Clone)");
        Assert.Contains("Blowout!", msc.History);
        // The blowout's stages are sent in order, as its animation would call them.
        Frames.Send(b, "start_blow");
        Frames.Send(b, "kills_warriors");
        Frames.Send(b, "ends_blow");
        Frames.Send(b, "destroy_blow");
        Frames.Run();
        // The exposed two-warrior squad is wiped out and destroyed; the warrior with blowSafe 1
        // lives, and its flag is reset to 0.
        Assert.False(exposed);
        Assert.False(exposedSquad);
        Assert.True(sheltered);
        Assert.Equal(0, sheltered.blowSafe);
        Assert.Contains("Rookie: killed by the blowout", msc.History);
        Assert.Equal("The blowout is over", msc.History.Last());
        // After the blowout the next one is set 6 to 9 hours on, and the anomaly is refilled with
        // 1 to 3 artifacts.
        Assert.InRange(msc.HourToBlow, 6, 9);
        Assert.InRange(anomaly.ArtHave, 1, 3);
        Assert.False(b);
    }

    [Fact]
    public void DetectorFindsAnArtifactRadiationHurtsAndAnArtifactCures()
    {
        Sector();
        var squad = Squad(0, new Vector3(0, 0, 0), 2);
        var sq = squad.GetComponent<Squade_Scripts>();
        var anomaly = Make<Anomalies_Scripts>("Anomaly");
        anomaly.tag = "anomal";
        // An anomaly holding two artifacts of id 0 that adds 20 radiation.
        anomaly.ArtHave = 2;
        anomaly.RadiationAdded = 20;
        anomaly.ArtArrayId = new[] { 0 };
        var finder = Make<FindArt_Scripts>("Finder");
        finder.gameObject.AddComponent<Animator>();
        finder.SquadeFinder = squad;
        finder.ArtMaxPrice = 1000;
        finder.rStart();
        // Within nine seconds the finder takes one artifact into slot 0, shows a message and gives
        // the squad 20 radiation.
        Frames.Run(9, 1f);
        Assert.Equal(1, anomaly.ArtHave);
        Assert.Equal(("Art", 0, 1), (sq.Inventory[0].TagItem, sq.Inventory[0].Id, sq.Inventory[0].CountItems));
        Assert.Equal("Artifact found: Stone", GameObject.Find("FastMessage(Clone)").GetComponent<Message_Scripts>().t_message.text);
        Assert.Equal(20, sq.Radiation);
        finder.Destroyedfinder();

        var w = First(squad);
        // Radiation of 20 costs the warrior 10 health in a second.
        Frames.Run(1, 1f);
        Assert.Equal(90, w.Health);
        var art = squad.AddComponent<Artifact_EffectSquade_Scripts>();
        // The artifact effect removes radiation and adds health; after six seconds radiation is 0,
        // its effect component is gone and health is 85.
        art.Rad_added_removed = -20;
        art.Hel_added = 5;
        Frames.Run(6, 1f);
        Assert.Equal(0, sq.Radiation);
        Assert.Null(squad.GetComponent<Rdiation_effect_scripts>());
        Assert.Equal(85, w.Health);
    }
}
