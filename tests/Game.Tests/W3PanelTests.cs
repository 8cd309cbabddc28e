/*
 * Drives the W3 campaign's panels through a small built scene and checks what they do to the
 * player's group, its squads and its money. The constructor builds the state every test starts
 * from. That state is an inactive holder of templates, an item catalogue with fixed costs, the
 * main script MS with its sounds and message prefabs, the group "Stalker" with 10000 money, and a
 * save loader whose event texts are "E0" to "E299". Each test wires a panel to a squad, presses
 * its buttons in the order a player would and runs frames where timers or destruction matter. It
 * then asserts money, squad fields, time scale and shown text. Because every event text is its own
 * index, an expected text such as "E28" names the entry the code picked.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The W3 campaign's panels on a small game scene: MS, the player's group "Stalker_GC",
// the save loader with its texts ("E0", "E1", ...), the item catalogue and the message prefabs.
public partial class W3PanelTests : Scene
{
    /// <summary>
    /// Parent of every template the panels clone; it is switched off before any template is put
    /// under it.
    /// </summary>
    readonly GameObject prefabs;
    readonly Main_Scripts ms;
    readonly Group_Scripts mgc;
    readonly SaveLoadGame_Scr slv;
    readonly ItemsScripts items;

    public W3PanelTests()
    {
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        items = new GameObject("Items") { tag = "Items" }.AddComponent<ItemsScripts>();
        // Six weapons: a tower carries weapon 5.
        items.WeaponArray = Enumerable.Range(0, 6).Select(i => Item<WeaponScripts>("Weapon", 100 + 200 * i)).ToArray();
        // Armour 0 costs 200 and armour 1 costs 400; the trade test's drop from 9700 to 9300 is
        // armour 1.
        items.ArmoreArray = new[] { Item<ArmoreScripts>("Armore", 200), Item<ArmoreScripts>("Armore", 400) };
        // The one kit costs 50 and is named "6_RKIT"; LeftPanel uses this same object as RKIT_PFB.
        items.MedicArray = new[] { Item<MedicalEquip_Scripts>("Medic", 50, "6_RKIT") };
        items.DetectorIcon = new[] { Item<DetectorItemScr>("Detector", 500) };
        // The task board draws from 39 artifacts and 14 quest items.
        items.ArtifactArray = Enumerable.Range(0, 39).Select(i => Item<Artifact_Scripts>("Art", i == 1 ? 9000 : 1000)).ToArray();
        // Each artifact's Index equals its array slot, which is what a squad's Artarray stores
        // once the artifact is fitted.
        for (int i = 0; i < 39; i++) items.ArtifactArray[i].GetComponent<Artifact_Scripts>().Index = i;
        items.QuestArray = Enumerable.Range(0, 14).Select(i => Item<ItemQuest_Scripts>("Quest", 10)).ToArray();
        // Each weapon's Wepaon_Index equals its array slot; the trade test reads Index_Weapon 1
        // after buying weapon 1.
        for (int i = 0; i < 6; i++) items.WeaponArray[i].GetComponent<WeaponScripts>().Wepaon_Index = i;
        items.ArmoreArray[1].GetComponent<ArmoreScripts>().Index_Armore = 1;
        // The expected 300 for a training card's HP equals the card's HPOLD of 100 plus this 200.
        items.ArmoreArray[0].GetComponent<ArmoreScripts>().HealthAdd = 200;
        items.ArmoreArray[1].GetComponent<ArmoreScripts>().HealthAdd = 400;

        // Seven objects looked up by name; C_CNS later holds the construction site and the tower
        // that the side panel builds.
        foreach (var name in new[] { "F_SX", "M_SX", "R_SX", "E_SX", "C_NPC", "C_CNS", "C_MAP" }) new GameObject(name).AddComponent<AudioSource>();
        ms = Build<Main_Scripts>("MS");
        ms.F_SX = GameObject.Find("F_SX").GetComponent<AudioSource>();
        ms.M_SX = GameObject.Find("M_SX").GetComponent<AudioSource>();
        ms.R_SX = GameObject.Find("R_SX").GetComponent<AudioSource>();
        ms.E_SX = GameObject.Find("E_SX").GetComponent<AudioSource>();
        // A single ambient clip.
        ms.AmbientSound = new[] { new AudioClip() };
        ms.Item_All = items.gameObject;
        ms.Prefab_Bot_Message = Message("Mes_Bot");
        ms.Prefab_Top_Message = Message("Mes_Top");
        ms.Prefab_Panl_Message = Message("Mes_Panel");
        ms.SquadeInformer = new GameObject("SquadeInformer");
        ms.PositionMessageBottom = new GameObject("MessagesAt");
        ms.t_CountMesText = Make<Text>("CountMes");
        ms.t_Mis_Two = Make<Text>("MisTwo");
        ms.t_Mis_Global_text = Make<Text>("MisGlobal");
        ms.MisChecker = new GameObject("MisChecker");
        ms.PrefabZahvatLocal = Prefab("Zahvat", typeof(Image), typeof(ZahvatPrecess_Scripts));
        ms.MonsterInLocal = 99;
        // The player's group has index 0 and 10000 money, so every cost below is read as a drop
        // from 10000.
        mgc = Faction("Stalker", 0);
        // MS is switched on only after its fields are set and the player's group exists.
        ms.gameObject.SetActive(true);
        // The sector's map, whose targets the load sets as the mission (the PDA test gives it some).
        new GameObject("Map") { tag = "GlobalMap" }.AddComponent<MapMisPfb_scripts>();

        // The loader's Awake loads a fresh save for the group "Stalker", on texts that leave the scene's own ("E0", ...).
        WriteSave(new SaveClasses());
        // The prefix the loader reads for the player; it matches the group built above.
        PlayerPrefs.SetString("W3_Group", "Stalker");
        slv = SaveLoader(mgc.gameObject);
        slv.WG_Text_Eng = new TextAsset("<WG_Text/>");
        // There are 300 texts, each equal to "E" plus its index, so a shown "E92" is entry 92.
        slv.Event_Text = Enumerable.Range(0, 300).Select(i => "E" + i).ToArray();
        slv.Name_Maps = new string[1];
        ms.Save_Loader = slv.gameObject;
        // The loader is switched on last, after its texts and MS's link to it are in place.
        slv.gameObject.SetActive(true);
    }

    // ---- the scene's parts ----

    GameObject Prefab(string name, params Type[] with)
    {
        var go = new GameObject(name);
        // Every template hangs under the inactive holder.
        go.transform.SetParent(prefabs.transform);
        foreach (var type in with) Add(go, type);
        return go;
    }

    GameObject Item<T>(string tag, int cost, string name = null) where T : MonoBehaviour
    {
        // The object is named after its tag unless a name is given; the three kits pass distinct
        // names.
        var go = Prefab(name ?? tag, typeof(T));
        go.tag = tag;
        var script = go.GetComponent<T>();
        // An artifact's price is Price_Art, which its Cost is joined to.
        foreach (var field in new[] { "Cost", "Price_Art" }) typeof(T).GetField(field)?.SetValue(script, cost);
        return go;
    }

    GameObject Message(string tag)
    {
        var go = Prefab("Message", typeof(PanelMessage_Scripts));
        go.tag = tag;
        // Every message kind is this same template under a different tag, which Said uses to tell
        // the kinds apart.
        Fill(go.GetComponent<PanelMessage_Scripts>(), "GoldGetButton").GoldGetButton.AddComponent<Text>();
        return go;
    }

    // The text of the last message of that kind on screen.
    static string Said(string tag = "Mes_Panel")
    {
        // Last() throws when no message with the tag exists, so asserting a text also asserts that
        // such a message was shown.
        return GameObject.FindGameObjectsWithTag(tag).Last().GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text;
    }

    Group_Scripts Faction(string pref, int index)
    {
        // The object is named prefix + "_GC", so the player's group is "Stalker_GC".
        var gc = new GameObject(pref + "_GC").AddComponent<Group_Scripts>();
        gc.Group_Name_Pref = pref;
        gc.Group_Name_Text = pref + " group";
        gc.Group_Index = index;
        // There are three relation and master slots, indexed by group index; the mission test
        // reads Relative[0] and Relative[1].
        gc.Relative = new int[3];
        gc.MasterArray = new int[3];
        // There are seven squad types, and types 4 to 6 allow one squad each on the map, a limit
        // the master test reaches at type 4.
        gc.SquadeOnMapMaxArray = new[] { 5, 5, 5, 5, 1, 1, 1 };
        gc.SquadeOnMapNowArray = new int[7];
        gc.WeaponIndexSquade = new int[7];
        gc.ArmoreIndexSquade = new int[7];
        gc.SpeedSquade = new float[7];
        gc.MySquadeIcon = Enumerable.Range(0, 7).Select(i => new Sprite()).ToArray();
        gc.Replicator = new GameObject("Replic");
        gc.Replicator.AddComponent<ReplicGroup_Scripts>().Ready_Clip_Array = new[] { new AudioClip() };
        gc.Money = 10000;
        // Restart runs only when an object named MS can be found.
        if (GameObject.Find("MS")) gc.Restart();
        return gc;
    }

    // A squad as its prefab holds it: the core with Squade_Warrior and a child "Warrior_0".
    Squade_Warrior Squad(Transform parent, string pref = "Stalker", int count = 1)
    {
        // The core is tagged "Squade" and carries the collider that the side panel switches off
        // while a tower is built.
        var core = new GameObject("Squade_" + pref) { tag = "Squade" };
        core.transform.SetParent(parent);
        var sq = core.AddComponent<Squade_Warrior>();
        core.AddComponent<CircleCollider2D>();
        sq.Mover = new GameObject("Mover").transform;
        sq.Mover.SetParent(core.transform);
        sq.Warriors = Enumerable.Range(0, count).Select(i => new GameObject("Warrior_" + i)).ToArray();
        foreach (var warrior in sq.Warriors)
        {
            warrior.transform.SetParent(core.transform);
            warrior.AddComponent<Image>();
            warrior.AddComponent<CircleCollider2D>();
            // Each warrior points back at the core and at the shared mover.
            warrior.AddComponent<WarriorScripts>().Core = core;
            warrior.GetComponent<WarriorScripts>().MyMover = sq.Mover;
        }
        sq.Enemy_Warriors = new GameObject[count];
        sq.InventArray = new GameObject[6];
        // 999 marks an empty artifact slot; the inventory test expects 0 in the first slot once
        // artifact 0 is fitted.
        sq.Artarray = new[] { 999, 999, 999, 999 };
        sq.Group_Pref = pref;
        sq.ActivWarrior = count;
        sq.MasterInt = 999;
        // A new squad carries weapon 0 and armour 0, and its health and old health are both 100.
        sq.Weapon = items.WeaponArray[0];
        sq.Armore = items.ArmoreArray[0];
        sq.Health = sq.OldHealth = 100;
        return sq;
    }

    Local_Scripts Zone(string name, string owner, string baseOf, float x)
    {
        // Zones are tagged "Local", and their owner and base group are the prefixes passed in.
        var zone = new GameObject(name) { tag = "Local" }.AddComponent<Local_Scripts>();
        zone.NameLocal = name;
        zone.ControlPref = owner;
        zone.BaseGroup = baseOf;
        zone.transform.position = new Vector3(x, 0, 0);
        return zone;
    }

    // The map's camera, whose scroller the panels point at what to follow.
    static CameraScroller MapCamera()
    {
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraScroller>();
        follow.enabled = false;
        return follow;
    }

    // A slot of a panel's grid: an image with its script, under the panel.
    T Slot<T>(MonoBehaviour panel, string name) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        // The slot hangs under the panel, so cloning the panel template copies the slot with it.
        go.transform.SetParent(panel.transform);
        go.AddComponent<Image>();
        return go.AddComponent<T>();
    }

    // ---- training ----

    CreaterSquade_Scr Creater()
    {
        var creator = Fill(Build<CreaterSquade_Scr>("Creater", typeof(Animator)));
        // Five queue places, each with its own placeholder image.
        creator.WaitSquades = new GameObject[5];
        creator.WaitSquades_Nulls = Enumerable.Range(0, 5).Select(i => Make<Image>("Wait" + i)).ToArray();
        creator.gameObject.SetActive(true);
        return creator;
    }

    // A card of the training panel: 1500 $, one second.
    SquadeUnitInfoScripts Card(CreaterSquade_Scr creator)
    {
        var card = Fill(Build<SquadeUnitInfoScripts>("Card", typeof(Image), typeof(Button)));
        card.Creater_Panel = creator.gameObject;
        // Cost 1500 and one second of training; the refunds in the training test are in steps of
        // 1500.
        card.Cost_Squade = 1500;
        card.TimeToCreateSquade = 1;
        card.HPOLD = 100;
        card.NameSquade = "Rookies";
        card.IndexSquade = 1;
        card.ActiveWarrior = 1;
        return card;
    }

    [Fact]
    public void TrainingQueuesACardChargesItTrainsAndSpawnsTheSquadAtTheBase()
    {
        var creator = Creater();
        var card = Card(creator);
        // The card's inventory holds the kit, which the spawned squad is expected to carry in slot
        // 0.
        card.InventSquade = new[] { items.MedicArray[0] };
        // The squad template sits under the inactive holder, and the training clones it.
        card.Squade_Prefab = Squad(prefabs.transform).gameObject;
        card.gameObject.SetActive(true);
        // One frame lets the card fill its texts: event text 92 followed by the cost.
        Frames.Run();
        Assert.Equal("E92" + "1500 $", card.Text_Cost.text);
        Assert.Equal(300, card.HP);

        // The card's info panel pauses the game and trains from there too.
        ms.InfoSquadePanel = Fill(Prefab("SquadeInfo", typeof(SquadeUnitInfoPanel_Scripts)).GetComponent<SquadeUnitInfoPanel_Scripts>()).gameObject;
        // The weapon name appears in the info panel's short text.
        items.WeaponArray[0].GetComponent<WeaponScripts>().Name_Weapon = "Pistol";
        card.Press_OpenInfo_SquadE();
        // Opening the info panel stops time; closing it sets the time scale back to 1.
        Assert.Equal(0, Time.timeScale);
        var info = GameObject.Find("SquadeInfo(Clone)").GetComponent<SquadeUnitInfoPanel_Scripts>();
        Assert.Equal("E146Pistol. E147. E1481", info.t_shortInfo.text);
        info.Press_Create_On_InfoPanel();
        info.Press_Close_panel();
        Assert.Equal(1, Time.timeScale);
        // Two squads are now queued, one from the info panel and one here: 10000 - 1500 - 1500 =
        // 7000.
        card.Press_Create_Squade();
        Assert.Equal(7000, mgc.Money);
        Assert.Same(card.gameObject, creator.NowSquade);
        Assert.Same(card.gameObject, creator.WaitSquades[0]);
        Assert.True(creator.GetComponent<Animator>().GetBool("Open"));
        // Cancelling the waiting squad refunds its 1500, giving 8500, and empties WaitSquades[0].
        creator.Press_Cancel_0();
        Assert.Equal(8500, mgc.Money);
        Assert.Null(creator.WaitSquades[0]);

        // No base: the bar fills and a message tells so.
        Frames.Run(60);
        // The bar has run but nothing is created while the group has no Base_Local; the bottom
        // message is event text 28.
        Assert.False(creator.Created);
        Assert.Equal("E28", Said("Mes_Bot"));
        // Cancelling the current squad refunds the other 1500, back to 10000.
        creator.Press_Cancel_Now();
        Assert.Equal(10000, mgc.Money);

        mgc.Base_Local = new GameObject("Base");
        // The new squad is expected at exactly this base position.
        mgc.Base_Local.transform.position = new Vector3(3, 4, 0);
        card.Press_Create_Squade();
        Frames.Run(60);
        // The spawned squad's name is "Suqade_" + group prefix + "_" + card name, spelled as the
        // code spells it.
        var squad = GameObject.Find("Suqade_Stalker_Rookies").GetComponent<Squade_Warrior>();
        Assert.Equal(new Vector3(3, 4, 0), squad.transform.position);
        Assert.Equal(1, squad.Index_Squade);
        Assert.Same(items.MedicArray[0], squad.InventArray[0]);
        Assert.True(squad.MySquade);
        // Type 1, the card's IndexSquade, now counts one squad on the map, and the queue is empty.
        Assert.Equal(1, mgc.SquadeOnMapNowArray[1]);
        Assert.Null(creator.NowSquade);
    }

    [Fact]
    public void AMasterIsTrainedOnceAndNoSquadComesPastItsTypesLimit()
    {
        var creator = Creater();
        var card = Card(creator);
        card.Master = true;
        // The master slot checked below is MasterArray[1], taken from MasterIndex.
        card.MasterIndex = 1;
        card.IndexSquade = 4;
        card.gameObject.SetActive(true);
        Frames.Run();
        var button = card.GetComponent<Button>();
        // While the master is free, the button stays usable and reads event text 33.
        Assert.Equal((true, "E33"), (button.interactable, card.t_But_Create.text));

        card.Press_Create_Squade();
        // Queuing the master sets its slot to 3 and locks the button with event text 36.
        Assert.Equal(3, mgc.MasterArray[1]);
        Assert.Equal((false, "E36"), (button.interactable, card.t_But_Create.text));
        // The info panel's create button does not queue the master again.
        var money = mgc.Money;
        card.Press_Create_Squade();
        Assert.Equal(money, mgc.Money);

        mgc.Base_Local = new GameObject("Base");
        // SquadeOnMapMaxArray[4] is 1, so with one type-4 squad already there the queued squad
        // can't spawn and event text 29 is shown.
        mgc.SquadeOnMapNowArray[4] = 1;
        Frames.Run(60);
        Assert.Equal("E29", Said("Mes_Bot"));
        Assert.Same(card.gameObject, creator.NowSquade);
        Assert.Null(GameObject.Find("Suqade_Stalker_Rookies"));

        // Cancelling refunds the master, sets its slot back to 0 and unlocks the button.
        creator.Press_Cancel_Now();
        Assert.Equal((0, 10000), (mgc.MasterArray[1], mgc.Money));
        Assert.Equal((true, "E33"), (button.interactable, card.t_But_Create.text));
    }

    // ---- side panel ----

    LeftPanelScripts LeftPanel()
    {
        var lp = Build<LeftPanelScripts>("LeftPanel", typeof(Animator));
        Fill(lp, "Squade_Panel", "Local_Panel", "NoMySquadePanel", "mylocalpan", "neutrallocal", "enemylocal", "frendlocal",
            "monsterlocal", "Panel_Structure", "FrendBase_MsPanel", "PanelTechesButton");
        lp.RKIT_PFB = items.MedicArray[0];
        // Each RKIT heals 20; the heal steps asserted in the later tests are multiples of 20.
        lp.RKIT_PFB.GetComponent<MedicalEquip_Scripts>().HealthAdd = 20;
        // The BKIT and YKIT kits need their own names so they are not the RKIT object.
        lp.BKIT_PFB = Item<MedicalEquip_Scripts>("Medic", 50, "2_BKIT");
        lp.YKIT_PFB = Item<MedicalEquip_Scripts>("Medic", 50, "8_YKIT");
        lp.gameObject.SetActive(true);
        Frames.Run();
        return lp;
    }

    [Fact]
    public void SidePanelHealsWithKitsSendsTheSquadHomeAndBuildsAnOutpost()
    {
        var lp = LeftPanel();
        var sq = Squad(null);
        // Health 50 and two kits, in slots 0 and 3, which the panel shows as "2".
        sq.Health = 50;
        sq.InventArray[0] = sq.InventArray[3] = items.MedicArray[0];
        lp.Squade_Informer = sq.gameObject;
        lp.Show_Info_Squade();
        Assert.Equal("2", lp.t_RKIT.text);
        Assert.True(lp.PanelTechesButton.activeSelf);

        lp.Press_Automed();
        Frames.Run(3);
        Assert.Equal(1, sq.AutoMed);
        // Automed uses both kits within three frames: 50 + 20 + 20 = 90, and every inventory slot
        // ends empty.
        Assert.Equal(90, sq.Health);
        Assert.Equal("0", lp.t_RKIT.text);
        Assert.All(sq.InventArray, Assert.Null);

        mgc.Base_Local = new GameObject("Base");
        mgc.Base_Local.transform.position = new Vector3(3, 4, 0);
        lp.Pres_BackToBasE();
        // Sending the squad home moves its mover, not its core, to the base position.
        Assert.Equal(new Vector3(3, 4, 0), sq.Mover.position);

        ms.Prefab_Creater = Prefab("Creater", typeof(Structure_createor_Scripts));
        ms.Prefab_Tower = Prefab("Tower", typeof(Tower_Scripts));
        // Building a tower costs 3500 (10000 to 6500), switches off the squad's collider and plays
        // Close_Left.
        lp.PressMakeTower();
        Assert.Equal(6500, mgc.Money);
        Assert.False(sq.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal("Close_Left", lp.GetComponent<Animator>().PlayedState);
        // The construction site is the first child of C_CNS; once it completes, the tower is the
        // second child.
        var site = GameObject.Find("C_CNS").transform.Cast<Transform>().First().GetComponent<Structure_createor_Scripts>();
        Frames.Run();
        site.Construction_Complete();
        var tower = GameObject.Find("C_CNS").transform.Cast<Transform>().ElementAt(1).GetComponent<Tower_Scripts>();
        Assert.Equal("Stalker", tower.NameGroups_Pref);
        Assert.Equal(1, ms.TowerOnMap);
        Assert.True(sq.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal("E214", Said("Mes_Bot"));

        // The tower's repair costs the group 550; destroying it frees its place.
        lp.Structure_informer = tower.gameObject;
        lp.Show_TowerInfo();
        tower.Health = 500;
        // Repairing from 500 to 2000 health costs 550: 6500 - 550 = 5950.
        lp.RepeatTower();
        Assert.Equal(2000, tower.Health);
        Assert.Equal(5950, mgc.Money);
        // A group that can't pay for the repair gets none.
        mgc.Money = 500;
        tower.Health = 500;
        lp.RepeatTower();
        Assert.Equal((500, 500), (tower.Health, mgc.Money));
        lp.DestroyTower();
        // The tower is destroyed only after a frame, and then the tower counter is back at 0.
        Frames.Run();
        Assert.False(tower);
        Assert.Equal(0, ms.TowerOnMap);
    }

    [Fact]
    public void SidePanelHandsInAFriendsMissionAtItsBase()
    {
        var lp = LeftPanel();
        // Duty is group index 1, so its relation to the player sits in Relative[0] and the
        // player's to Duty in Relative[1].
        var duty = Faction("Duty", 1);
        var local = new GameObject("Rostok") { tag = "Local" }.AddComponent<Local_Scripts>();
        local.ControlPref = local.BaseGroup = "Duty";
        var sq = Squad(null);
        // Artifact 1 in slot 2 is the item the mission asks for.
        sq.InventArray[2] = items.ArtifactArray[1];
        local.collSquadeMy = sq.gameObject;
        // The mission asks for item class 1, index 1, count 1 from Duty, and pays a reward of
        // 3000.
        ms.MT_Class = 1;
        ms.MT_Group = "Duty";
        ms.MT_ItemIndex = 1;
        ms.MT_Item_Kol = 1;
        ms.MT_Reward = 3000;
        lp.Local_Informer = local.gameObject;
        // A zone that Duty owns and uses as its base shows both the friend panel and the mission
        // panel.
        lp.Show_Local_Info();
        Assert.True(lp.frendlocal.activeSelf);
        Assert.True(lp.FrendBase_MsPanel.activeSelf);

        // Too few items: nothing is paid and the squad keeps what it has.
        ms.MT_Item_Kol = 2;
        lp.Press_Done_Mision();
        Assert.Equal(10000, mgc.Money);
        Assert.Same(items.ArtifactArray[1], sq.InventArray[2]);
        ms.MT_Item_Kol = 1;
        // Handing in pays 3000 (13000), raises both relations to 100, clears the mission, counts
        // one completion, takes the artifact and hides the mission panel.
        lp.Press_Done_Mision();
        Assert.Equal(13000, mgc.Money);
        Assert.Equal(100, duty.Relative[0]);
        Assert.Equal(100, mgc.Relative[1]);
        Assert.Equal(0, ms.MT_Class);
        Assert.Equal(1, ms.MisComplete);
        Assert.Null(sq.InventArray[2]);
        Assert.False(lp.FrendBase_MsPanel.activeSelf);

        // The squad moves the base onto a zone of the group and starts a capture of a free one and a
        // foreign one, which costs 250 relation with its owner.
        mgc.Base_Local = Zone("Camp", "Stalker", "Stalker", 4).gameObject;
        var farm = Zone("Farm", "Stalker", "", 1);
        sq.CollisionLocal = farm.gameObject;
        lp.Squade_Informer = sq.gameObject;
        // Making a base moves Base_Local to the zone the squad stands on and clears the old zone's
        // BaseGroup.
        lp.Press_MakeBase();
        Assert.Same(farm.gameObject, mgc.Base_Local);
        Assert.Equal(("", "Stalker"), (GameObject.Find("Camp").GetComponent<Local_Scripts>().BaseGroup, farm.BaseGroup));
        var field = Zone("Field", "", "", 2);
        sq.CollisionLocal = field.gameObject;
        // A capture of the unowned zone starts with no change in relations.
        lp.Press_HardZahvat();
        Assert.True(field.Zahvat);
        Assert.Same(field.gameObject, sq.LocalZahvat);
        sq.CollisionLocal = local.gameObject;
        // Capturing Duty's zone takes 250 from both relations: 100 - 250 = -150.
        lp.Press_HardZahvat();
        Assert.Same(local.gameObject, sq.LocalZahvat);
        Assert.Equal("Stalker", local.PrefNameGroupZahvatchik);
        Assert.True(local.Zahvat && local.transform.Find("ZP"));
        Assert.Equal((-150, -150), (duty.Relative[0], mgc.Relative[1]));
    }

    // ---- inventory ----

    [Fact]
    public void InventoryUsesAKitFitsAndTakesBackAnArtifactAndStartsTheDetector()
    {
        var lp = LeftPanel();
        var inv = Prefab("Invent", typeof(InventSquadePrefab_scripts)).GetComponent<InventSquadePrefab_scripts>();
        Fill(inv, "InfoPanel");
        // Six item cells, each pointing at the inventory template as its main panel.
        inv.Container_Item = Enumerable.Range(0, 6).Select(i => Slot<Invent_Item_Scripts>(inv, "Item" + i).gameObject).ToArray();
        foreach (var item in inv.Container_Item) item.GetComponent<Invent_Item_Scripts>().MainPanel = inv.gameObject;
        // Four artifact containers; ArtindexinArray 999 marks an empty container, and IndexCont is
        // its position.
        inv.ArrayArtCont = Enumerable.Range(0, 4).Select(i => Fill(Slot<InventArtContainer_Scripts>(inv, "Cont" + i), "BlockIcon")).ToArray()
            .Select((c, i) => { c.MainInvent = inv.gameObject; c.ArtindexinArray = 999; c.IndexCont = i; return c.gameObject; }).ToArray();
        lp.PrefabInvent = inv.gameObject;
        // Armour 0 has one artifact container, which the squad's first artifact slot fits into.
        items.ArmoreArray[0].GetComponent<ArmoreScripts>().ArtContainer = 1;
        var art = items.ArtifactArray[0].GetComponent<Artifact_Scripts>();
        art.HP_ADD = 10;
        art.RADRESIST_ADD = 3;
        var detector = items.DetectorIcon[0].GetComponent<DetectorItemScr>();
        // A detector that finds artifacts costing up to the 1000 of artifact 0.
        detector.ArtClassFind = 1000;
        detector.PrefabFind = Prefab("Finder", typeof(ArtFind_Pfb_Scripts));
        var sq = Squad(null);
        sq.Health = 50;
        sq.RadResist = 5;
        sq.ArtFind_Skills = 1;
        sq.InventArray[0] = items.MedicArray[0];
        sq.InventArray[1] = art.gameObject;
        sq.InventArray[2] = detector.gameObject;
        lp.Squade_Informer = sq.gameObject;

        // Opening the inventory stops time and clones the template as "Invent(Clone)".
        lp.PressInvent();
        Assert.Equal(0, Time.timeScale);
        var open = GameObject.Find("Invent(Clone)").GetComponent<InventSquadePrefab_scripts>();
        var cells = open.Container_Item.Select(c => c.GetComponent<Invent_Item_Scripts>()).ToArray();
        cells[0].Item_Down();
        // The first press only shows the kit and its price; health is still 50.
        Assert.Equal("E51: 50$", open.t_costItem.text);
        Assert.Equal(50, sq.Health);
        cells[0].Item_Down();
        // The second press uses the kit: 50 + 20 = 70, and RadResist drops from 5 to 0.
        Assert.Equal(70, sq.Health);
        Assert.Null(sq.InventArray[0]);
        Assert.Equal(0, sq.RadResist);

        // Fitting the artifact and taking it back leaves the squad as it was.
        cells[1].Item_Down();
        // Fitting artifact 0 records its index in Artarray[0] and adds HP_ADD 10 and RADRESIST_ADD
        // 3, giving 80 and 3.
        Assert.Equal(new[] { 0, 999, 999, 999 }, sq.Artarray);
        Assert.Equal((80, 3), (sq.Health, sq.RadResist));
        // With every inventory cell full it stays fitted, and its slot still holds it.
        var held = sq.InventArray.ToArray();
        // Every inventory slot is filled, so there is nowhere to put the artifact back.
        Array.Fill(sq.InventArray, items.MedicArray[0]);
        var cont = open.ArrayArtCont[0].GetComponent<InventArtContainer_Scripts>();
        cont.PressToCont();
        Assert.Equal(new[] { 0, 999, 999, 999 }, sq.Artarray);
        Assert.Equal((80, 3, 0), (sq.Health, sq.RadResist, cont.ArtindexinArray));
        // The saved inventory is restored, which frees a slot.
        held.CopyTo(sq.InventArray, 0);
        cont.PressToCont();
        // Taking the artifact off removes its 10 and 3, giving 70 and 0, and puts it back into
        // slot 0.
        Assert.Equal((70, 0), (sq.Health, sq.RadResist));
        Assert.Same(art.gameObject, sq.InventArray[0]);
        Assert.False(sq.ArtHave);

        // The detector: the squad searches the anomaly it stands in and finds the artifact.
        var anomaly = new GameObject("Anomaly") { tag = "Anomal" }.AddComponent<Anomalies_Scripts>();
        anomaly.ArtHave = 3;
        // The anomaly holds three artifacts, all of index 0.
        anomaly.ArtArrayId = new[] { 0 };
        // Slot 0 is freed so the found artifact has a place.
        sq.InventArray[0] = null;
        cells[1].Item_Down();
        Frames.Run();
        Assert.True(sq.FindArt);
        // Starting the search closes the inventory and lets time run again.
        Assert.False(open);
        Assert.Equal(1, Time.timeScale);
        Frames.Run(11, 1);
        Assert.False(sq.FindArt);
        Assert.Same(art.gameObject, sq.InventArray[0]);
        // When the search ends, artifact 0 is in slot 0, the anomaly holds one fewer (3 to 2) and
        // the finder child is gone.
        Assert.Equal(2, anomaly.ArtHave);
        Assert.Null(sq.transform.Find("Finder(Clone)"));

        // A dearer artifact than the detector finds stays in the anomaly.
        anomaly.ArtArrayId = new[] { 1 };
        // The search is started directly here; artifact 1 costs 9000, above the detector's 1000.
        detector.FindArtifact(sq.gameObject);
        Frames.Run(11, 1);
        Assert.Equal(2, anomaly.ArtHave);
        Assert.False(sq.FindArt);
    }

    // ---- trade ----

    GameObject[] Slots(Shop_Panel_Scripts shop, string name, int count, bool player = false)
    {
        // Shop cells point at the shop as their main panel; player cells are those that show the
        // squad's own items.
        return Enumerable.Range(0, count).Select(i => Slot<Shop_Panel_Item_Scripts>(shop, name + i))
            .Select(c => { c.MainPanelScr = shop.gameObject; c.Invent_Player = player; return c.gameObject; }).ToArray();
    }

    [Fact]
    public void TradeBuysWeaponArmourAndKitsSellsKitsAndKeepsGoldItemsLocked()
    {
        var shop = Prefab("Shop", typeof(Shop_Panel_Scripts)).GetComponent<Shop_Panel_Scripts>();
        Fill(shop, "Go_PanelBuy", "StatArWeapon", "StatDescript", "But_InfoPanel_Buy", "But_InfoPanel_Trade", "GoldMark");
        shop.T_Weapon_Container = Slots(shop, "W", 3);
        shop.T_Armore_container = Slots(shop, "A", 2);
        shop.T_Equip_Container = Slots(shop, "E", 2);
        shop.S_Equip_Container = Slots(shop, "S", 6, true);
        shop.Cont_Squade_Weapon = Slots(shop, "SW", 1, true)[0];
        shop.Cont_Squade_Armore = Slots(shop, "SA", 1, true)[0];
        ms.PrefabShop = shop.gameObject;
        var gold = Item<WeaponScripts>("Weapon", 10);
        // GoldStatus 1 marks the weapon as gold.
        gold.GetComponent<WeaponScripts>().GoldStatus = 1;
        var trader = new GameObject("Trader").AddComponent<TraderMap_Scripts>();
        // The asserts below find weapon 1, the gold weapon and weapon 2 in the first three weapon
        // cells, armour 1 in the first armour cell and the kit in the first equipment cell.
        trader.Trader_Array = new[] { items.WeaponArray[1], gold, items.ArmoreArray[1], items.MedicArray[0], items.WeaponArray[2] };
        items.WeaponArray[2].GetComponent<WeaponScripts>().Level = 3;
        var sq = Squad(null);
        // Buying a weapon sets this damage upgrade back to 0.
        sq.UP_W_Damage = 4;
        var button = new GameObject("BTrade").AddComponent<SquadeTradePref_Scripts>();
        button.TagPanel = "Shop";
        button.CollOnject = trader.gameObject;
        button.SquadeInformer = sq.gameObject;

        button.ShowTrader();
        // Opening the shop stops time and shows the group's 10000 in the "Shop(Clone)" panel.
        Assert.Equal(0, Time.timeScale);
        var open = GameObject.Find("Shop(Clone)").GetComponent<Shop_Panel_Scripts>();
        Assert.Equal("10000 $", open.Tx_Money.text);
        Shop_Panel_Item_Scripts Cell(GameObject[] slots, int i) => slots[i].GetComponent<Shop_Panel_Item_Scripts>();

        Cell(open.T_Weapon_Container, 0).Press_Item();
        Assert.Equal("E51: $ 300", open.Tx_BuyPanel_CostItem.text);
        open.Press_Buy();
        // Weapon 1 costs 300: 10000 - 300 = 9700, and the squad's weapon index becomes 1.
        Assert.Equal((1, 0, 9700), (sq.Index_Weapon, sq.UP_W_Damage, mgc.Money));
        Cell(open.T_Armore_container, 0).Press_Item();
        open.Press_Buy();
        // Armour 1 costs 400: 9700 - 400 = 9300.
        Assert.Equal((1, 9300), (sq.Index_Armore, mgc.Money));
        Cell(open.T_Equip_Container, 0).Press_Item();
        open.Press_Buy();
        Assert.Same(items.MedicArray[0], sq.InventArray[0]);
        // The kit costs 50: 9300 - 50 = 9250, and it goes into the squad's first free slot.
        Assert.Equal(9250, mgc.Money);

        // Selling the kit pays its cost back, without the markup.
        ms.Skill = 2;
        Cell(open.S_Equip_Container, 0).Press_Item();
        Assert.True(open.But_InfoPanel_Trade.activeSelf);
        open.Press_Trade();
        Assert.Null(sq.InventArray[0]);
        // 9250 + 50 = 9300.
        Assert.Equal(9300, mgc.Money);

        // The gold weapon stays locked: a message offers the paid version and nothing is bought.
        Cell(open.T_Weapon_Container, 1).Press_Item();
        Assert.True(open.GoldMark.activeSelf);
        open.Press_Buy();
        // Nothing is bought, no gold state is set and no "Gold" key is saved; event text 195 is
        // shown.
        Assert.Equal((1, 9300), (sq.Index_Weapon, mgc.Money));
        Assert.False(ms.GoldStatus);
        Assert.False(PlayerPrefs.HasKey("Gold"));
        Assert.Equal("E195", Said());
        // A kit shown after it is not gold, and is sold.
        Cell(open.T_Equip_Container, 0).Press_Item();
        Assert.False(open.GoldMark.activeSelf);
        // With Skill 2 the same kit now costs 60: 9300 - 60 = 9240.
        open.Press_Buy();
        Assert.Equal(9240, mgc.Money);

        // A weapon above the squad's level is not sold to it, and weapons are not bought back.
        Cell(open.T_Weapon_Container, 2).Press_Item();
        open.Press_Buy();
        // Weapon 2 needs level 3, so two texts are joined in a single message and neither weapon
        // nor money changes.
        Assert.Equal("E226E223", Said());
        Assert.Equal((1, 9240), (sq.Index_Weapon, mgc.Money));
        open.Cont_Squade_Weapon.GetComponent<Shop_Panel_Item_Scripts>().Press_Item();
        open.Press_Trade();
        // Selling the squad's weapon is refused with event text 55.
        Assert.Equal("E55", Said());
        Assert.Equal(9240, mgc.Money);

        open.Press_Exit();
        // The shop is destroyed one frame after exit, and time runs again.
        Frames.Run();
        Assert.False(open);
        Assert.Equal(1, Time.timeScale);
    }

    // ---- upgrades ----

    [Fact]
    public void UpgradesBuyWeaponArmourArtifactAndLevelModsUpToTheirCaps()
    {
        var tech = Prefab("Tech", typeof(UpgradePanel_Scripts)).GetComponent<UpgradePanel_Scripts>();
        Fill(tech, "Pan_tech_W", "Pan_tech_A", "Ch_Arm", "Ch_Wpn", "Pn_UP", "pn_Skill");
        // The damage and health sliders' maximums are the caps the upgrades stop at.
        tech.Sl_W_Damage.maxValue = 10;
        tech.Sl_A_Health.maxValue = 150;
        ms.PrefabPanelTech = tech.gameObject;
        var sq = Squad(null);
        var button = new GameObject("BTech").AddComponent<SquadeTradePref_Scripts>();
        button.TagPanel = "Tech";
        button.SquadeInformer = sq.gameObject;
        button.ShowTrader();
        Assert.Equal(0, Time.timeScale);
        var open = GameObject.Find("Tech(Clone)").GetComponent<UpgradePanel_Scripts>();
        // The tech panel stops time and shows the group's 10000.
        Assert.Equal("10000 $", open.t_mmoney.text);

        open.Press_weapon_mod();
        for (int i = 0; i < 3; i++) { open.Prss_UP_DMG(); open.Prss_DoneUp(); }
        // Three damage rounds reach the cap of 10 and cost 2000 in all (10000 to 8000); then event
        // text 205 is shown and Pn_UP closes.
        Assert.Equal((10, 10), (sq.UP_W_Damage, sq.DamageWar));
        Assert.Equal(8000, mgc.Money);
        Assert.Equal("E205", Said());
        Assert.False(open.Pn_UP.activeSelf);

        open.Press_Armore_mod();
        open.Prss_UP_HP();
        open.Prss_DoneUp();
        // The armour step adds 50, raising both health and old health to 150.
        Assert.Equal((50, 150, 150), (sq.UP_A_Health, sq.Health, sq.OldHealth));
        open.Press_Art_up();
        open.Prss_DoneUp();
        Assert.Equal(1, sq.ArtFind_Skills);
        Assert.True(open.Tog_Skill_art.isOn);
        // The armour and artifact steps together cost 6500, leaving 1500.
        Assert.Equal(1500, mgc.Money);

        // Without the money nothing is bought.
        open.Press_Level_up();
        // The level step costs more than the 1500 left, so the level stays 0.
        open.Prss_DoneUp();
        Assert.Equal(0, sq.LevelSquade);
        mgc.Money = 2000;
        open.Prss_DoneUp();
        // With exactly 2000 the level is bought and money reaches 0, so the level costs 2000.
        Assert.Equal((1, 0), (sq.LevelSquade, mgc.Money));
        Assert.Equal("E221", open.t_skill_level.text);

        open.DestroyPress();
        Assert.Equal(1, Time.timeScale);
    }

    // ---- stash and loot ----

    [Fact]
    public void LootOfADeadSquadOpensInTheStashPanelAndIsTakenIntoFreeSlots()
    {
        var stash = Prefab("Stash", typeof(Secret_Panel_Scr)).GetComponent<Secret_Panel_Scr>();
        Fill(stash);
        Secret_Item_Scr[] Cells(string name, int count) => Enumerable.Range(0, count)
            .Select(i => { var c = Slot<Secret_Item_Scr>(stash, name + i); c.MainPanel = stash.gameObject; return c; }).ToArray();
        // The stash shows four loot cells and six cells for the squad's own items.
        stash.AR_Secret_cont = Cells("S", 4).Select(c => c.gameObject).ToArray();
        stash.AR_Player_cont = Cells("P", 6).Select(c => c.gameObject).ToArray();
        ms.SEcretPanelPfb = stash.gameObject;
        // The template of a dead squad is tagged "Secret" below, with two hidden figures and nine
        // loot slots.
        var dead = Prefab("DeathSquade", typeof(DeathSquade_Scripts), typeof(Secret_Map_Scr), typeof(Image));
        dead.tag = "Secret";
        dead.GetComponent<DeathSquade_Scripts>().MyBoy = new[] { new GameObject("Boy0"), new GameObject("Boy1") };
        foreach (var boy in dead.GetComponent<DeathSquade_Scripts>().MyBoy) { boy.transform.SetParent(dead.transform); boy.SetActive(false); }
        dead.GetComponent<Secret_Map_Scr>().ArraySecretItem = new GameObject[9];

        // What Main_Scripts.Create_Death_Stalkere does when its roll leaves loot.
        var loot = UnityEngine.Object.Instantiate(dead).GetComponent<DeathSquade_Scripts>();
        loot.kol = 1;
        // With kol 1, Create_Stalker_Loot(0) shows the first figure and fills six of the nine loot
        // slots.
        loot.Create_Stalker_Loot(0);
        Assert.True(loot.MyBoy[0].activeSelf);
        Assert.Equal(6, loot.GetComponent<Secret_Map_Scr>().ArraySecretItem.Count(i => i));

        var sq = Squad(null);
        // Slots 1 to 5 are full, so slot 0 is the squad's only free place.
        for (int i = 1; i < 6; i++) sq.InventArray[i] = items.QuestArray[0];
        sq.DeathButton = new GameObject("BDeath");
        var button = sq.DeathButton.AddComponent<SquadeTradePref_Scripts>();
        button.TagPanel = "Death";
        button.CollOnject = loot.gameObject;
        button.SquadeInformer = sq.gameObject;
        button.ShowTrader();
        Frames.Run();
        // Opening the stash removes the squad's death button after a frame.
        Assert.False(sq.DeathButton);
        var open = GameObject.Find("Stash(Clone)").GetComponent<Secret_Panel_Scr>();
        var shown = open.AR_Secret_cont.Select(c => c.GetComponent<Secret_Item_Scr>()).ToArray();
        Assert.All(shown, c => Assert.Same(items.MedicArray[0], c.Go_My_Item));

        shown[0].PressItem();
        // Taking an item puts it into slot 0, empties the loot slot and shows it among the
        // player's cells.
        Assert.Same(items.MedicArray[0], sq.InventArray[0]);
        Assert.Null(loot.GetComponent<Secret_Map_Scr>().ArraySecretItem[0]);
        Assert.Same(items.MedicArray[0], open.AR_Player_cont[0].GetComponent<Secret_Item_Scr>().Go_My_Item);
        shown[1].PressItem();
        // No free slot is left, so event text 57 is shown and the cell keeps its item.
        Assert.Equal("E57", Said());
        Assert.Same(items.MedicArray[0], shown[1].Go_My_Item);
        open.Close();
        Frames.Run();
        Assert.Equal(1, Time.timeScale);
        // A stash that still holds items stays on the map after closing.
        Assert.True(loot);

        // A stash taken empty goes from the map.
        var map = loot.GetComponent<Secret_Map_Scr>();
        // Slot 0 was taken already, so after this only slot 1 holds an item.
        for (int i = 2; i < 9; i++) map.ArraySecretItem[i] = null;
        sq.InventArray[5] = null;
        // The stash is opened here through MS directly rather than through a death button.
        ms.ShowSecretShop(loot.gameObject, sq.gameObject);
        open = GameObject.Find("Stash(Clone)").GetComponent<Secret_Panel_Scr>();
        open.AR_Secret_cont[0].GetComponent<Secret_Item_Scr>().PressItem();
        open.Close();
        Frames.Run();
        // Taking the last item and closing removes the stash and the panel within a frame.
        Assert.False(loot);
        Assert.False(open);
    }
}
