using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The W3 campaign's panels (issue 4) on a small game scene: MS, the player's group "Stalker_GC",
// the save loader with its texts ("E0", "E1", ...), the item catalogue and the message prefabs.
public class W3PanelTests : Scene
{
    readonly GameObject prefabs;
    readonly Main_Scripts ms;
    readonly Group_Scripts mgc;
    readonly SaveLoadGame_Scr slv;
    readonly ItemsScripts items;

    public W3PanelTests()
    {
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var loader = new GameObject("SaveLoader") { tag = "SaveLoadObject" };
        loader.SetActive(false);
        slv = loader.AddComponent<SaveLoadGame_Scr>();
        slv.Event_Text = Enumerable.Range(0, 300).Select(i => "E" + i).ToArray();
        // The loader's Awake loads the saved game (issue 3): the panels only need its texts.
        typeof(MonoBehaviour).GetField("awoken", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(slv, true);
        loader.SetActive(true);

        items = new GameObject("Items") { tag = "Items" }.AddComponent<ItemsScripts>();
        // Six weapons: a tower carries weapon 5.
        items.WeaponArray = Enumerable.Range(0, 6).Select(i => Item<WeaponScripts>("Weapon", 100 + 200 * i)).ToArray();
        items.ArmoreArray = new[] { Item<ArmoreScripts>("Armore", 200), Item<ArmoreScripts>("Armore", 400) };
        items.MedicArray = new[] { Item<MedicalEquip_Scripts>("Medic", 50, "6_RKIT") };
        items.DetectorIcon = new[] { Item<DetectorItemScr>("Detector", 500) };
        // The task board draws from 39 artifacts and 14 quest items.
        items.ArtifactArray = Enumerable.Range(0, 39).Select(i => Item<Artifact_Scripts>("Art", i == 1 ? 9000 : 1000)).ToArray();
        for (int i = 0; i < 39; i++) items.ArtifactArray[i].GetComponent<Artifact_Scripts>().Index = i;
        items.QuestArray = Enumerable.Range(0, 14).Select(i => Item<ItemQuest_Scripts>("Quest", 10)).ToArray();
        for (int i = 0; i < 6; i++) items.WeaponArray[i].GetComponent<WeaponScripts>().Wepaon_Index = i;
        items.ArmoreArray[1].GetComponent<ArmoreScripts>().Index_Armore = 1;
        items.ArmoreArray[0].GetComponent<ArmoreScripts>().HealthAdd = 200;
        items.ArmoreArray[1].GetComponent<ArmoreScripts>().HealthAdd = 400;

        foreach (var name in new[] { "F_SX", "M_SX", "R_SX", "E_SX", "C_NPC", "C_CNS", "C_MAP" }) new GameObject(name).AddComponent<AudioSource>();
        ms = Build<Main_Scripts>("MS");
        ms.F_SX = GameObject.Find("F_SX").GetComponent<AudioSource>();
        ms.M_SX = GameObject.Find("M_SX").GetComponent<AudioSource>();
        ms.R_SX = GameObject.Find("R_SX").GetComponent<AudioSource>();
        ms.E_SX = GameObject.Find("E_SX").GetComponent<AudioSource>();
        ms.AmbientSound = new[] { new AudioClip() };
        ms.Save_Loader = loader;
        ms.Item_All = items.gameObject;
        ms.text_NameGroupThis_Pref = "Stalker";
        ms.Prefab_Bot_Message = Message("Mes_Bot");
        ms.Prefab_Top_Message = Message("Mes_Top");
        ms.Prefab_Panl_Message = Message("Mes_Panel");
        ms.SquadeInformer = new GameObject("SquadeInformer");
        ms.PositionMessageBottom = new GameObject("MessagesAt");
        ms.t_CountMesText = Make<Text>("CountMes");
        ms.t_Mis_Two = Make<Text>("MisTwo");
        ms.t_Mis_Global_text = Make<Text>("MisGlobal");
        ms.MisChecker = new GameObject("MisChecker");
        ms.MonsterInLocal = 99;
        mgc = Faction("Stalker", 0);
        mgc.Bot = false;
        ms.MGC = mgc.gameObject;
        ms.gameObject.SetActive(true);
        mgc.Restart();
        // What the loader's Awake finds before it loads the saved game (issue 3).
        typeof(SaveLoadGame_Scr).GetField("MS", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(slv, ms.gameObject);
        typeof(SaveLoadGame_Scr).GetField("ItemsPack", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(slv, items.gameObject);
    }

    // ---- the scene's parts ----

    GameObject Prefab(string name, params Type[] with)
    {
        var go = new GameObject(name);
        go.transform.SetParent(prefabs.transform);
        foreach (var type in with) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
        return go;
    }

    GameObject Item<T>(string tag, int cost, string name = null) where T : MonoBehaviour
    {
        var go = Prefab(name ?? tag, typeof(T));
        go.tag = tag;
        var script = go.GetComponent<T>();
        // An artifact's price is Price_Art, which issue 3 joins its Cost to.
        foreach (var field in new[] { "Cost", "Price_Art" }) typeof(T).GetField(field)?.SetValue(script, cost);
        return go;
    }

    GameObject Message(string tag)
    {
        var go = Prefab("Message", typeof(PanelMessage_Scripts));
        go.tag = tag;
        Wire(go.GetComponent<PanelMessage_Scripts>(), "GoldGetButton").GoldGetButton.AddComponent<Text>();
        return go;
    }

    // The text of the last message of that kind on screen.
    static string Said(string tag = "Mes_Panel")
    {
        return GameObject.FindGameObjectsWithTag(tag).Last().GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text;
    }

    Group_Scripts Faction(string pref, int index)
    {
        var gc = new GameObject(pref + "_GC").AddComponent<Group_Scripts>();
        gc.Group_Name_Pref = pref;
        gc.Group_Name_Text = pref + " group";
        gc.Group_Index = index;
        gc.Relative = new int[3];
        gc.MasterArray = new int[3];
        gc.SquadeOnMapMaxArray = new[] { 5, 5, 5, 5, 1, 1, 1 };
        gc.SquadeOnMapNowArray = new int[7];
        gc.WeaponIndexSquade = new int[7];
        gc.ArmoreIndexSquade = new int[7];
        gc.SpeedSquade = new float[7];
        gc.MySquadeIcon = Enumerable.Range(0, 7).Select(i => new Sprite()).ToArray();
        gc.Replicator = new GameObject("Replic");
        gc.Replicator.AddComponent<ReplicGroup_Scripts>().Ready_Clip_Array = new[] { new AudioClip() };
        gc.Money = 10000;
        if (GameObject.Find("MS")) gc.Restart();
        return gc;
    }

    // A squad as its prefab holds it: the core with Squade_Warrior and a child "Warrior_0".
    Squade_Warrior Squad(Transform parent, string pref = "Stalker", int count = 1)
    {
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
            warrior.AddComponent<WarriorScripts>().Core = core;
            warrior.GetComponent<WarriorScripts>().MyMover = sq.Mover;
        }
        sq.Enemy_Warriors = new GameObject[count];
        sq.InventArray = new GameObject[6];
        sq.Artarray = new[] { 999, 999, 999, 999 };
        sq.Group_Pref = pref;
        sq.ActivWarrior = count;
        sq.MasterInt = 999;
        sq.Weapon = items.WeaponArray[0];
        sq.Armore = items.ArmoreArray[0];
        sq.Health = sq.OldHealth = 100;
        return sq;
    }

    // Gives each unset Text, Image, Slider, Button, Toggle and Dropdown field (and the GameObject fields named) an
    // object of its own under the script's object, as the scene's panel would hold them.
    static T Wire<T>(T script, params string[] objects) where T : MonoBehaviour
    {
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            bool ui = new[] { typeof(Text), typeof(Image), typeof(Slider), typeof(Button), typeof(Toggle), typeof(Dropdown) }.Contains(f.FieldType);
            if (f.GetValue(script) is UnityEngine.Object o && o || !ui && !objects.Contains(f.Name)) continue;
            var go = new GameObject(f.Name);
            go.transform.SetParent(script.transform);
            f.SetValue(script, ui ? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(go, null) : go);
        }
        return script;
    }

    // ---- 12. training ----

    CreaterSquade_Scr Creater()
    {
        var creator = Wire(Build<CreaterSquade_Scr>("Creater", typeof(Animator)));
        creator.WaitSquades = new GameObject[5];
        creator.WaitSquades_Nulls = Enumerable.Range(0, 5).Select(i => Make<Image>("Wait" + i)).ToArray();
        creator.gameObject.SetActive(true);
        return creator;
    }

    // A card of the training panel: 1500 $, one second.
    SquadeUnitInfoScripts Card(CreaterSquade_Scr creator)
    {
        var card = Wire(Build<SquadeUnitInfoScripts>("Card", typeof(Image), typeof(Button)));
        card.Creater_Panel = creator.gameObject;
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
        card.InventSquade = new[] { items.MedicArray[0] };
        card.Squade_Prefab = Squad(prefabs.transform).gameObject;
        card.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("E92" + "1500 $", card.Text_Cost.text);
        Assert.Equal(300, card.HP);

        card.Press_Create_Squade();
        card.Press_Create_Squade();
        Assert.Equal(7000, mgc.Money);
        Assert.Same(card.gameObject, creator.NowSquade);
        Assert.Same(card.gameObject, creator.WaitSquades[0]);
        Assert.True(creator.GetComponent<Animator>().GetBool("Open"));
        creator.Press_Cancel_0();
        Assert.Equal(8500, mgc.Money);
        Assert.Null(creator.WaitSquades[0]);

        // No base: the bar fills and a message tells so.
        Frames.Run(60);
        Assert.False(creator.Created);
        Assert.Equal("E28", Said("Mes_Bot"));
        creator.Press_Cancel_Now();
        Assert.Equal(10000, mgc.Money);

        mgc.Base_Local = new GameObject("Base");
        mgc.Base_Local.transform.position = new Vector3(3, 4, 0);
        card.Press_Create_Squade();
        Frames.Run(60);
        var squad = GameObject.Find("Suqade_Stalker_Rookies").GetComponent<Squade_Warrior>();
        Assert.Equal(1, squad.Index_Squade);
        Assert.Same(items.MedicArray[0], squad.InventArray[0]);
        Assert.True(squad.MySquade);
        Assert.Equal(1, mgc.SquadeOnMapNowArray[1]);
        Assert.Null(creator.NowSquade);
    }

    // ---- 13. side panel ----

    LeftPanelScripts LeftPanel()
    {
        var lp = Build<LeftPanelScripts>("LeftPanel", typeof(Animator));
        Wire(lp, "Squade_Panel", "Local_Panel", "NoMySquadePanel", "mylocalpan", "neutrallocal", "enemylocal", "frendlocal",
            "monsterlocal", "Panel_Structure", "FrendBase_MsPanel", "PanelTechesButton");
        lp.RKIT_PFB = items.MedicArray[0];
        lp.RKIT_PFB.GetComponent<MedicalEquip_Scripts>().HealthAdd = 20;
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
        sq.Health = 50;
        sq.InventArray[0] = sq.InventArray[3] = items.MedicArray[0];
        lp.Squade_Informer = sq.gameObject;
        lp.Show_Info_Squade();
        Assert.Equal("2", lp.t_RKIT.text);
        Assert.True(lp.PanelTechesButton.activeSelf);

        lp.Press_Automed();
        Frames.Run(3);
        Assert.Equal(1, sq.AutoMed);
        Assert.Equal(90, sq.Health);
        Assert.Equal("0", lp.t_RKIT.text);
        Assert.All(sq.InventArray, Assert.Null);

        mgc.Base_Local = new GameObject("Base");
        mgc.Base_Local.transform.position = new Vector3(3, 4, 0);
        lp.Pres_BackToBasE();
        Assert.Equal(new Vector3(3, 4, 0), sq.Mover.position);

        ms.Prefab_Creater = Prefab("Creater", typeof(Structure_createor_Scripts));
        ms.Prefab_Tower = Prefab("Tower", typeof(Tower_Scripts));
        lp.PressMakeTower();
        Assert.Equal(6500, mgc.Money);
        Assert.False(sq.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal("Close_Left", lp.GetComponent<Animator>().PlayedState);
        var site = GameObject.Find("C_CNS").transform.GetChild(0).GetComponent<Structure_createor_Scripts>();
        Frames.Run();
        site.Construction_Complete();
        var tower = GameObject.Find("C_CNS").transform.GetChild(1).GetComponent<Tower_Scripts>();
        Assert.Equal("Stalker", tower.NameGroups_Pref);
        Assert.Equal(1, ms.TowerOnMap);
        Assert.True(sq.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal("E214", Said("Mes_Bot"));

        // The tower's repair costs the group 550; destroying it frees its place.
        lp.Structure_informer = tower.gameObject;
        lp.Show_TowerInfo();
        tower.Health = 500;
        lp.RepeatTower();
        Assert.Equal(2000, tower.Health);
        Assert.Equal(5950, mgc.Money);
        lp.DestroyTower();
        Frames.Run();
        Assert.False(tower);
        Assert.Equal(0, ms.TowerOnMap);
    }

    [Fact]
    public void SidePanelHandsInAFriendsMissionAtItsBase()
    {
        var lp = LeftPanel();
        var duty = Faction("Duty", 1);
        var local = new GameObject("Rostok") { tag = "Local" }.AddComponent<Local_Scripts>();
        local.ControlPref = local.BaseGroup = "Duty";
        var sq = Squad(null);
        sq.InventArray[2] = items.ArtifactArray[1];
        local.collSquadeMy = sq.gameObject;
        ms.MT_Class = 1;
        ms.MT_Group = "Duty";
        ms.MT_ItemIndex = 1;
        ms.MT_Item_Kol = 1;
        ms.MT_Reward = 3000;
        lp.Local_Informer = local.gameObject;
        lp.Show_Local_Info();
        Assert.True(lp.frendlocal.activeSelf);
        Assert.True(lp.FrendBase_MsPanel.activeSelf);

        lp.Press_Done_Mision();
        Assert.Equal(13000, mgc.Money);
        Assert.Equal(100, duty.Relative[0]);
        Assert.Equal(100, mgc.Relative[1]);
        Assert.Equal(0, ms.MT_Class);
        Assert.Equal(1, ms.MisComplete);
        Assert.Null(sq.InventArray[2]);
        Assert.False(lp.FrendBase_MsPanel.activeSelf);
    }

    // ---- 14. inventory ----

    [Fact]
    public void InventoryUsesAKitFitsAndTakesBackAnArtifactAndStartsTheDetector()
    {
        var lp = LeftPanel();
        var inv = Prefab("Invent", typeof(InventSquadePrefab_scripts)).GetComponent<InventSquadePrefab_scripts>();
        Wire(inv, "InfoPanel");
        inv.Container_Item = Enumerable.Range(0, 6).Select(i => Slot<Invent_Item_Scripts>(inv, "Item" + i).gameObject).ToArray();
        foreach (var item in inv.Container_Item) item.GetComponent<Invent_Item_Scripts>().MainPanel = inv.gameObject;
        inv.ArrayArtCont = Enumerable.Range(0, 4).Select(i => Wire(Slot<InventArtContainer_Scripts>(inv, "Cont" + i), "BlockIcon")).ToArray()
            .Select((c, i) => { c.MainInvent = inv.gameObject; c.ArtindexinArray = 999; c.IndexCont = i; return c.gameObject; }).ToArray();
        lp.PrefabInvent = inv.gameObject;
        items.ArmoreArray[0].GetComponent<ArmoreScripts>().ArtContainer = 1;
        var art = items.ArtifactArray[0].GetComponent<Artifact_Scripts>();
        art.HP_ADD = 10;
        art.RADRESIST_ADD = 3;
        var detector = items.DetectorIcon[0].GetComponent<DetectorItemScr>();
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

        lp.PressInvent();
        Assert.Equal(0, Time.timeScale);
        var open = GameObject.Find("Invent(Clone)").GetComponent<InventSquadePrefab_scripts>();
        var cells = open.Container_Item.Select(c => c.GetComponent<Invent_Item_Scripts>()).ToArray();
        cells[0].Item_Down();
        Assert.Equal("E51: 50$", open.t_costItem.text);
        Assert.Equal(50, sq.Health);
        cells[0].Item_Down();
        Assert.Equal(70, sq.Health);
        Assert.Null(sq.InventArray[0]);
        Assert.Equal(0, sq.RadResist);

        // Fitting the artifact and taking it back leaves the squad as it was.
        cells[1].Item_Down();
        Assert.Equal(new[] { 0, 999, 999, 999 }, sq.Artarray);
        Assert.Equal((80, 3), (sq.Health, sq.RadResist));
        open.ArrayArtCont[0].GetComponent<InventArtContainer_Scripts>().PressToCont();
        Assert.Equal((70, 0), (sq.Health, sq.RadResist));
        Assert.Same(art.gameObject, sq.InventArray[0]);
        Assert.False(sq.ArtHave);

        // The detector: the squad searches the anomaly it stands in and finds the artifact.
        var anomaly = new GameObject("Anomaly") { tag = "Anomal" }.AddComponent<Anomalies_Scripts>();
        anomaly.ArtHave = 3;
        anomaly.ArtArrayId = new[] { 0 };
        sq.InventArray[0] = null;
        cells[1].Item_Down();
        Frames.Run();
        Assert.True(sq.FindArt);
        Assert.False(open);
        Assert.Equal(1, Time.timeScale);
        Frames.Run(11, 1);
        Assert.False(sq.FindArt);
        Assert.Same(art.gameObject, sq.InventArray[0]);
        Assert.Equal(2, anomaly.ArtHave);
        Assert.Null(sq.transform.Find("Finder(Clone)"));

        // A dearer artifact than the detector finds stays in the anomaly.
        anomaly.ArtArrayId = new[] { 1 };
        detector.FindArtifact(sq.gameObject);
        Frames.Run(11, 1);
        Assert.Equal(2, anomaly.ArtHave);
        Assert.False(sq.FindArt);
    }

    T Slot<T>(MonoBehaviour panel, string name) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        go.transform.SetParent(panel.transform);
        go.AddComponent<Image>();
        return go.AddComponent<T>();
    }

    // ---- 15. trade ----

    GameObject[] Slots(Shop_Panel_Scripts shop, string name, int count, bool player = false)
    {
        return Enumerable.Range(0, count).Select(i => Slot<Shop_Panel_Item_Scripts>(shop, name + i))
            .Select(c => { c.MainPanelScr = shop.gameObject; c.Invent_Player = player; return c.gameObject; }).ToArray();
    }

    [Fact]
    public void TradeBuysWeaponArmourAndKitsSellsKitsAndKeepsGoldItemsLocked()
    {
        var shop = Prefab("Shop", typeof(Shop_Panel_Scripts)).GetComponent<Shop_Panel_Scripts>();
        Wire(shop, "Go_PanelBuy", "StatArWeapon", "StatDescript", "But_InfoPanel_Buy", "But_InfoPanel_Trade", "GoldMark");
        shop.T_Weapon_Container = Slots(shop, "W", 2);
        shop.T_Armore_container = Slots(shop, "A", 2);
        shop.T_Equip_Container = Slots(shop, "E", 2);
        shop.S_Equip_Container = Slots(shop, "S", 6, true);
        shop.Cont_Squade_Weapon = Slots(shop, "SW", 1, true)[0];
        shop.Cont_Squade_Armore = Slots(shop, "SA", 1, true)[0];
        ms.PrefabShop = shop.gameObject;
        var gold = Item<WeaponScripts>("Weapon", 10);
        gold.GetComponent<WeaponScripts>().GoldStatus = 1;
        var trader = new GameObject("Trader").AddComponent<TraderMap_Scripts>();
        trader.Trader_Array = new[] { items.WeaponArray[1], gold, items.ArmoreArray[1], items.MedicArray[0] };
        var sq = Squad(null);
        sq.UP_W_Damage = 4;
        var button = new GameObject("BTrade").AddComponent<SquadeTradePref_Scripts>();
        button.TagPanel = "Shop";
        button.CollOnject = trader.gameObject;
        button.SquadeInformer = sq.gameObject;

        button.ShowTrader();
        Assert.Equal(0, Time.timeScale);
        var open = GameObject.Find("Shop(Clone)").GetComponent<Shop_Panel_Scripts>();
        Assert.Equal("10000 $", open.Tx_Money.text);
        Shop_Panel_Item_Scripts Cell(GameObject[] slots, int i) => slots[i].GetComponent<Shop_Panel_Item_Scripts>();

        Cell(open.T_Weapon_Container, 0).Press_Item();
        Assert.Equal("E51: $ 300", open.Tx_BuyPanel_CostItem.text);
        open.Press_Buy();
        Assert.Equal((1, 0, 9700), (sq.Index_Weapon, sq.UP_W_Damage, mgc.Money));
        Cell(open.T_Armore_container, 0).Press_Item();
        open.Press_Buy();
        Assert.Equal((1, 9300), (sq.Index_Armore, mgc.Money));
        Cell(open.T_Equip_Container, 0).Press_Item();
        open.Press_Buy();
        Assert.Same(items.MedicArray[0], sq.InventArray[0]);
        Assert.Equal(9250, mgc.Money);

        // Selling the kit pays its cost back, without the markup.
        ms.Skill = 2;
        Cell(open.S_Equip_Container, 0).Press_Item();
        Assert.True(open.But_InfoPanel_Trade.activeSelf);
        open.Press_Trade();
        Assert.Null(sq.InventArray[0]);
        Assert.Equal(9300, mgc.Money);

        // The gold weapon stays locked: a message offers the paid version and nothing is bought.
        Cell(open.T_Weapon_Container, 1).Press_Item();
        Assert.True(open.GoldMark.activeSelf);
        open.Press_Buy();
        Assert.Equal((1, 9300), (sq.Index_Weapon, mgc.Money));
        Assert.False(ms.GoldStatus);
        Assert.False(PlayerPrefs.HasKey("Gold"));
        Assert.Equal("E195", Said());

        open.Press_Exit();
        Frames.Run();
        Assert.False(open);
        Assert.Equal(1, Time.timeScale);
    }

    // ---- 16. upgrades ----

    [Fact]
    public void UpgradesBuyWeaponArmourArtifactAndLevelModsUpToTheirCaps()
    {
        var tech = Prefab("Tech", typeof(UpgradePanel_Scripts)).GetComponent<UpgradePanel_Scripts>();
        Wire(tech, "Pan_tech_W", "Pan_tech_A", "Ch_Arm", "Ch_Wpn", "Pn_UP", "pn_Skill");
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
        Assert.Equal("10000 $", open.t_mmoney.text);

        open.Press_weapon_mod();
        for (int i = 0; i < 3; i++) { open.Prss_UP_DMG(); open.Prss_DoneUp(); }
        Assert.Equal((10, 10), (sq.UP_W_Damage, sq.DamageWar));
        Assert.Equal(8000, mgc.Money);
        Assert.Equal("E205", Said());
        Assert.False(open.Pn_UP.activeSelf);

        open.Press_Armore_mod();
        open.Prss_UP_HP();
        open.Prss_DoneUp();
        Assert.Equal((50, 150, 150), (sq.UP_A_Health, sq.Health, sq.OldHealth));
        open.Press_Art_up();
        open.Prss_DoneUp();
        Assert.Equal(1, sq.ArtFind_Skills);
        Assert.True(open.Tog_Skill_art.isOn);
        Assert.Equal(1500, mgc.Money);

        // Without the money nothing is bought.
        open.Press_Level_up();
        open.Prss_DoneUp();
        Assert.Equal(0, sq.LevelSquade);
        mgc.Money = 2000;
        open.Prss_DoneUp();
        Assert.Equal((1, 0), (sq.LevelSquade, mgc.Money));
        Assert.Equal("E221", open.t_skill_level.text);

        open.DestroyPress();
        Assert.Equal(1, Time.timeScale);
    }

    // ---- 17. stash and loot ----

    [Fact]
    public void LootOfADeadSquadOpensInTheStashPanelAndIsTakenIntoFreeSlots()
    {
        var stash = Prefab("Stash", typeof(Secret_Panel_Scr)).GetComponent<Secret_Panel_Scr>();
        Wire(stash);
        Secret_Item_Scr[] Cells(string name, int count) => Enumerable.Range(0, count)
            .Select(i => { var c = Slot<Secret_Item_Scr>(stash, name + i); c.MainPanel = stash.gameObject; return c; }).ToArray();
        stash.AR_Secret_cont = Cells("S", 4).Select(c => c.gameObject).ToArray();
        stash.AR_Player_cont = Cells("P", 6).Select(c => c.gameObject).ToArray();
        ms.SEcretPanelPfb = stash.gameObject;
        var dead = Prefab("DeathSquade", typeof(DeathSquade_Scripts), typeof(Secret_Map_Scr), typeof(Image));
        dead.tag = "Secret";
        dead.GetComponent<DeathSquade_Scripts>().MyBoy = new[] { new GameObject("Boy0"), new GameObject("Boy1") };
        foreach (var boy in dead.GetComponent<DeathSquade_Scripts>().MyBoy) { boy.transform.SetParent(dead.transform); boy.SetActive(false); }
        dead.GetComponent<Secret_Map_Scr>().ArraySecretItem = new GameObject[9];

        // What Main_Scripts.Create_Death_Stalkere does when its roll leaves loot.
        var loot = UnityEngine.Object.Instantiate(dead).GetComponent<DeathSquade_Scripts>();
        loot.kol = 1;
        loot.Create_Stalker_Loot(0);
        Assert.True(loot.MyBoy[0].activeSelf);
        Assert.Equal(6, loot.GetComponent<Secret_Map_Scr>().ArraySecretItem.Count(i => i));

        var sq = Squad(null);
        for (int i = 1; i < 6; i++) sq.InventArray[i] = items.QuestArray[0];
        sq.DeathButton = new GameObject("BDeath");
        var button = sq.DeathButton.AddComponent<SquadeTradePref_Scripts>();
        button.TagPanel = "Death";
        button.CollOnject = loot.gameObject;
        button.SquadeInformer = sq.gameObject;
        button.ShowTrader();
        Frames.Run();
        Assert.False(sq.DeathButton);
        var open = GameObject.Find("Stash(Clone)").GetComponent<Secret_Panel_Scr>();
        var shown = open.AR_Secret_cont.Select(c => c.GetComponent<Secret_Item_Scr>()).ToArray();
        Assert.All(shown, c => Assert.Same(items.MedicArray[0], c.Go_My_Item));

        shown[0].PressItem();
        Assert.Same(items.MedicArray[0], sq.InventArray[0]);
        Assert.Null(loot.GetComponent<Secret_Map_Scr>().ArraySecretItem[0]);
        Assert.Same(items.MedicArray[0], open.AR_Player_cont[0].GetComponent<Secret_Item_Scr>().Go_My_Item);
        shown[1].PressItem();
        Assert.Equal("E57", Said());
        Assert.Same(items.MedicArray[0], shown[1].Go_My_Item);
        open.Close();
        Frames.Run();
        Assert.Equal(1, Time.timeScale);
        Assert.True(loot);

        // A stash taken empty goes from the map.
        var map = loot.GetComponent<Secret_Map_Scr>();
        for (int i = 2; i < 9; i++) map.ArraySecretItem[i] = null;
        sq.InventArray[5] = null;
        ms.ShowSecretShop(loot.gameObject, sq.gameObject);
        open = GameObject.Find("Stash(Clone)").GetComponent<Secret_Panel_Scr>();
        open.AR_Secret_cont[0].GetComponent<Secret_Item_Scr>().PressItem();
        open.Close();
        Frames.Run();
        Assert.False(loot);
        Assert.False(open);
    }

    // ---- 18. diplomacy and faction services ----

    [Fact]
    public void DiplomacyMakesPeaceAndWarAndBuysARadarHitAndAHelicopter()
    {
        var duty = Faction("Duty", 1);
        var zombie = Faction("Zombie", 2);
        slv.Group_Class = new[] { mgc.gameObject, duty.gameObject, zombie.gameObject };
        slv.WG_Text = new TextAsset("<Texts><Perc_name Perc_0=\"War\" Perc_1=\"Peace\" Perc_14=\"Radar\" Perc_15=\"Helicopter\"/></Texts>");
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraScroller>();
        follow.enabled = false;
        var panel = Build<FriendPanel_Scripts>("Diplomacy", typeof(Animator));
        Wire(panel, "Perc_panel", "Panel_Info");
        panel.ArrayAllPerc = Enumerable.Range(0, 20).Select(i => Wire(Slot<Perc_Scripts>(panel, "Perc" + i))).ToArray()
            .Select(p => { p.gameObject.AddComponent<Button>(); p.PercCost = 1000; p.NeedRelative = -10000; return p.gameObject; }).ToArray();
        foreach (var perc in panel.ArrayAllPerc)
        {
            new GameObject("Text").transform.SetParent(perc.transform);
            perc.transform.Find("Text").gameObject.AddComponent<Text>();
            new GameObject("Block").transform.SetParent(perc.transform);
        }
        panel.Prefab_radarHit = Prefab("RadarHit", typeof(RadarHit_Scripts), typeof(AudioSource));
        panel.Prefab_Helicopter = Prefab("Helicopter", typeof(Helicopter_Scripts), typeof(AudioSource));
        panel.Prefab_Helicopter.GetComponent<Helicopter_Scripts>().MyHelixc = panel.Prefab_Helicopter.transform;
        panel.Prefab_Helicopter.GetComponent<Helicopter_Scripts>().Movespeed = 1;
        panel.Prefab_Helicopter.GetComponent<Helicopter_Scripts>().HeliDamage = 10;
        panel.Prefab_Helicopter.GetComponent<Helicopter_Scripts>().Array_AttackStart = new[] { new AudioClip() };
        panel.Prefab_Helicopter.GetComponent<Helicopter_Scripts>().TTAOld = 100;
        panel.Prefab_Helicopter.GetComponent<Helicopter_Scripts>().BulletHelicopter = Prefab("Bullet", typeof(BulletScripts));
        var row = Wire(Build<FrendItem_Scripts>("DutyRow"));
        row.MainPanel = panel.gameObject;
        row.PanelPerc = panel.Perc_panel;
        row.IndexGroup = 1;
        row.MyActivePercArray = panel.ArrayAllPerc;
        panel.gameObject.SetActive(true);
        row.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("Peace", panel.ArrayAllPerc[1].GetComponent<Perc_Scripts>().MyTextName);

        duty.Relative[0] = mgc.Relative[1] = -5000;
        row.REsRelat();
        row.OnPointerClick(null);
        Assert.True(panel.Perc_panel.activeSelf);
        Assert.Equal("Peace", panel.ArrayAllPerc[1].transform.Find("Text").GetComponent<Text>().text);
        Assert.False(panel.button_Task.interactable);
        panel.Peas_Open();
        Assert.True(panel.But_Apply.interactable);
        panel.Press_Apply_Perc();
        Assert.Equal((0, 0, 9000), (duty.Relative[0], mgc.Relative[1], mgc.Money));
        Assert.Equal("E152", row.t_relattometext.text);
        Assert.Equal("E157", Said("Mes_Top"));

        ms.MT_Group = "Duty";
        ms.MT_Class = 1;
        panel.WAR_Open();
        panel.Press_Apply_Perc();
        Assert.Equal((-5000, -5000), (duty.Relative[0], mgc.Relative[1]));
        Assert.Equal(0, ms.MT_Class);
        Assert.Equal("E234", Said("Mes_Bot"));

        // A radar hit on a zone turns a full enemy squad that enters it into zombies.
        var rostok = new GameObject("Rostok") { tag = "Local" }.AddComponent<Local_Scripts>();
        rostok.NameLocal = "Rostok";
        rostok.transform.position = new Vector3(2, 2, 0);
        panel.RadarHit_Open();
        panel.Press_Apply_Perc();
        Assert.Equal("E159", Said());
        Assert.Equal(9000, mgc.Money);
        panel.RadarHit_Open();
        panel.Ddown.value = 1;
        panel.t_IP_DropLabel.text = "Rostok";
        panel.Press_Apply_Perc();
        Assert.Equal(8000, mgc.Money);
        var radar = GameObject.Find("RadarHit(Clone)");
        Assert.Equal(new Vector3(2, 2, 0), radar.transform.position);
        Assert.Same(rostok.transform, follow.ObjectLook);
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
        Assert.Equal(Math.Sqrt(104) - 2, Vector2.Distance(heli.transform.position, rostok.transform.position), 3);
        ms.C_Enemy = Color.red;
        zombie.Relative[0] = -5000;
        zombie.RefreshColor();
        enemy.RefreshColor();
        Frames.Send(heli.gameObject, "OnTriggerEnter2D", enemy.GetComponent<CircleCollider2D>());
        Frames.Run();
        Assert.Equal(40, enemy.Health);
        Frames.Run(30, 1);
        Assert.False(heli);
    }

    // ---- 19. faction tasks ----

    [Fact]
    public void FactionTaskIsOfferedAcceptedShownAndCancelled()
    {
        var duty = Faction("Duty", 1);
        duty.NameSquadeText = new[] { "Boss", "Trader", "Guard" };
        var board = Prefab("Tasks", typeof(Task_Panel_Scripts)).GetComponent<Task_Panel_Scripts>();
        Wire(board, "PanelSureGet", "PanelMission", "Pan_CalcelTask");
        board.Array_Mission_Prime = Enumerable.Range(0, 3).Select(i => Wire(Slot<Task_mission_Scripts>(board, "Task" + i)))
            .Select(t => { t.MainParent = board.gameObject; return t.gameObject; }).ToArray();
        var diplomacy = Build<FriendPanel_Scripts>("Diplomacy");
        diplomacy.PrefabTask = board.gameObject;
        diplomacy.MGC_TargetGroup = duty.gameObject;
        Time.timeScale = 0;

        diplomacy.Press_Task();
        Frames.Run();
        Assert.False(diplomacy);
        var open = GameObject.Find("Tasks(Clone)").GetComponent<Task_Panel_Scripts>();
        Assert.Equal("Trader: E230", open.T_hello.text);
        Assert.True(open.PanelMission.activeSelf);
        var task = open.Array_Mission_Prime[2].GetComponent<Task_mission_Scripts>();
        Assert.InRange(task.MissioClass, 1, 2);
        int price = task.MissioClass == 2 ? 10 : task.Item_Index == 1 ? 9000 : 1000;
        Assert.Equal(1000 + price * task.Item_kol, task.RewardBaks);

        task.OnPointerClick(null);
        Assert.True(open.PanelSureGet.activeSelf);
        open.Accept_Mission();
        Assert.Equal((task.MissioClass, task.Item_Index, task.Item_kol, task.RewardBaks, "Duty"),
            (ms.MT_Class, ms.MT_ItemIndex, ms.MT_Item_Kol, ms.MT_Reward, ms.MT_Group));
        Assert.Equal(task.t_Name_Mis.text, Said("Mes_Top"));
        Assert.True(ms.t_Mis_Two.gameObject.activeSelf);
        Assert.EndsWith("E236Duty group", ms.t_Mis_Two.text);
        Frames.Run();
        Assert.False(open);
        Assert.Equal(1, Time.timeScale);

        // The group that gave the task lets the player drop it.
        open = UnityEngine.Object.Instantiate(board.gameObject).GetComponent<Task_Panel_Scripts>();
        open.MGC_Misiioner = duty.gameObject;
        open.Refresh();
        Assert.Equal("Guard: E232", open.T_hello.text);
        Assert.True(open.Pan_CalcelTask.activeSelf);
        open.PRess_Cancel_Mission();
        Assert.Equal((0, ""), (ms.MT_Class, ms.MT_Group));
    }

    // ---- 20. PDA ----

    Local_Scripts Zone(string name, string owner, string baseOf, float x)
    {
        var zone = new GameObject(name) { tag = "Local" }.AddComponent<Local_Scripts>();
        zone.NameLocal = name;
        zone.ControlPref = owner;
        zone.BaseGroup = baseOf;
        zone.transform.position = new Vector3(x, 0, 0);
        return zone;
    }

    // A text row of a list, with the "Sel" mark that shows the chosen one.
    T Row<T>(MonoBehaviour panel, string name) where T : MonoBehaviour
    {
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
        var troops = Zone("Farm", "Duty", "", 1);
        var control = Zone("Bridge", "Stalker", "", 2);
        var dutyBase = Zone("Rostok", "Duty", "Duty", 3);
        duty.Base_Local = dutyBase.gameObject;
        mgc.Base_Local = Zone("Camp", "Stalker", "Stalker", 4).gameObject;
        var map = new GameObject("Map") { tag = "GlobalMap" }.AddComponent<MapMisPfb_scripts>();
        map.Local_Troops = new[] { troops.gameObject };
        map.Local_Control = new[] { control.gameObject };
        map.Local_Base = new[] { dutyBase.gameObject };
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraScroller>();
        follow.enabled = false;
        PlayerPrefs.SetString("Wmes_0", "Duty attacks");
        ms.MesCount = 1;

        var pda = Build<WarPanel_Scripts>("PDA", typeof(Animator));
        pda.tag = "AllPanel";
        Wire(pda, "Panel_Mission", "SubPanel_Troop", "SubPanel_Control", "SubPanel_Base", "ContentSquades", "Panel_Squades",
            "War_Panel", "Mes_Panel", "PrefMes");
        pda.MesWarningArray = new GameObject[5];
        new GameObject("txt").AddComponent<Text>().transform.SetParent(pda.PrefMes.transform);
        Text[] Rows(string name) => Enumerable.Range(0, 2).Select(i => Row<PDA_Mission_Scripts>(pda, name + i).GetComponent<Text>()).ToArray();
        pda.t_TroopsMis_Array = Rows("T");
        pda.t_ControlMis_Array = Rows("C");
        pda.t_BaseMis_Array = Rows("B");
        var enemyRow = Slot<Slider>(pda, "Enemy0").gameObject;
        foreach (var child in new[] { "TNG", "TNB", "GS" }) new GameObject(child).transform.SetParent(enemyRow.transform);
        enemyRow.transform.Find("TNG").gameObject.AddComponent<Text>();
        enemyRow.transform.Find("TNB").gameObject.AddComponent<Text>();
        enemyRow.transform.Find("GS").gameObject.AddComponent<Slider>();
        enemyRow.SetActive(false);
        pda.ArrayGroupEnemyonWar = new[] { enemyRow };
        pda.Prefab_SquadePoint = Wire(Prefab("Point", typeof(PDA_Squade_Scripts)).GetComponent<PDA_Squade_Scripts>()).gameObject;
        var info = Build<InfoPanelScripts>("Info");
        info.transform.SetParent(pda.transform);
        pda.Info_Panel = info.gameObject;
        Wire(info);
        info.ic_Hero = new[] { Make<Image>("H0"), Make<Image>("H1"), Make<Image>("H2") };
        info.Act_Stat = new[] { Make<Text>("S0"), Make<Text>("S1"), Make<Text>("S2") };
        pda.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("E93", pda.t_MP_title.text);
        Assert.Equal("Duty attacks", pda.PrefMes.transform.parent.GetChild(pda.PrefMes.transform.parent.childCount - 1).Find("txt").GetComponent<Text>().text);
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

        // Squads: one row for each of the player's squads, hurt ones marked.
        var mine = Squad(null);
        mine.Health = 60;
        Squad(null, "Duty");
        pda.Press_Show_SquadesPanel();
        var point = pda.ContentSquades.transform.GetChild(0).GetComponent<PDA_Squade_Scripts>();
        Assert.Equal(1, pda.ContentSquades.transform.childCount);
        Assert.Equal("E88", point.t_sost_squade.text);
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

    // ---- 21. travel ----

    [Fact]
    public void TravelSavesCarriesThePlayersSquadsAndAsksForTheNextSector()
    {
        SaveClasses.current = new SaveClasses();
        slv.Name_Maps = new[] { "Swamp", "Factory" };
        slv.Prb_Maps = new[] { Prefab("Swamp"), Prefab("Factory") };
        slv.Group_Class = new[] { mgc.gameObject };
        var creator = Creater();
        slv.creatorSquade = ms.CreatorPanel = creator.gameObject;
        var changer = Wire(Prefab("Changer", typeof(LocalChangerManager)).GetComponent<LocalChangerManager>());
        changer.AllmapSpriteprewiew = new[] { new Sprite(), new Sprite() };
        changer.PrefabChangerMap = Wire(Prefab("Loading", typeof(SceneChangerScripta)).GetComponent<SceneChangerScripta>()).gameObject;
        ms.PrefabMapChanger = changer.gameObject;
        var arrow = Build<LocalChangerArrowScripts>("Troop", typeof(Image));
        arrow.NextLocal_Index = 1;
        arrow.gameObject.SetActive(true);
        var mine = Squad(GameObject.Find("C_NPC").transform);
        mine.SquadeMain = mine.gameObject;
        mine.MySquade = true;
        var other = Squad(null, "Duty");
        Frames.Run();
        Frames.Send(arrow.gameObject, "OnTriggerEnter2D", mine.GetComponent<CircleCollider2D>());
        Frames.Send(arrow.gameObject, "OnTriggerEnter2D", other.GetComponent<CircleCollider2D>());
        Assert.Equal(new[] { mine.gameObject }, arrow.ArraySquadeDD.Where(g => g));

        // A squad in training is refunded before the save.
        var card = Card(creator);
        card.gameObject.SetActive(true);
        Frames.Run();
        card.Press_Create_Squade();
        arrow.Onclick();
        var dialog = GameObject.Find("Changer(Clone)").GetComponent<LocalChangerManager>();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(("Factory", "E42 E73"), (dialog.t_GoToText.text, dialog.t_Descr.text));

        dialog.Press_GO();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(10000, mgc.Money);
        Assert.Equal(("Factory", 1), (PlayerPrefs.GetString("W3_Map"), PlayerPrefs.GetInt("W3_MapIndex")));
        Assert.Equal(("SquadeDD", false), (mine.tag, mine.GetComponent<CircleCollider2D>().enabled));
        Assert.Null(mine.transform.parent);
        Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/SysfileWarGroups3.dg"));
        Assert.Equal(10000, SaveClasses.current.GroupsArray[0].Money);
        var loading = GameObject.Find("Loading(Clone)").GetComponent<SceneChangerScripta>();
        Assert.Equal("Factory", loading.T_LoadText.text);
        loading.LoadScene();
        Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.Requested);
    }

    // ---- 22. tutorial ----

    Test_Squade_Scripts StudySquad(Study_Scripts study, string name, string pref, bool active)
    {
        var go = new GameObject(name) { tag = "Squade" };
        go.SetActive(active);
        go.AddComponent<CircleCollider2D>();
        var sq = go.AddComponent<Test_Squade_Scripts>();
        sq.MainGo = go;
        sq.StudyScriptsGo = study.gameObject;
        sq.Group_Pref = pref;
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
        items.WeaponArray[1].GetComponent<WeaponScripts>().Damage = 10;
        items.WeaponArray[1].GetComponent<WeaponScripts>().PrefabBullet = Prefab("Bullet", typeof(BulletScripts));
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScroller>().enabled = false;
        var study = Build<Study_Scripts>("Study", typeof(Animator));
        Wire(study, "MyBase", "NeutralPos", "EnemyBase", "My_R_squade", "My_S_Squade_1", "My_S_Squade_2", "PanelStudy_Mis",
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
        Frames.Run();
        Assert.Equal(1, PlayerPrefs.GetInt("Std"));
        Assert.Equal("Drag the squad", study.Array_Study_Text[0].text);

        study.Press_Next();
        Assert.True(study.GetComponent<Animator>().GetBool("Next"));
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

        study.ToNewGame();
        var core = GameObject.Find("Loader(Clone)").transform.Find("Core").GetComponent<Small_Loader_Scripts>();
        core.LoadScene();
        Assert.Equal("NewCompaning", UnityEngine.SceneManagement.SceneManager.Requested);
    }

    // ---- 23. ads and links ----

    [Fact]
    public void AdPanelOffersLoadedAdsAndPaysTheGroupForWatchingThem()
    {
        var panel = Wire(Build<Ads_Panel_Script>("AdsPanel"));
        panel.But_Inter.interactable = panel.But_Video.interactable = false;
        var ads = Build<Ads_Script>("Ads");
        ads.Ads_Panel = panel.gameObject;
        panel.Ads = ads.gameObject;
        panel.gameObject.SetActive(true);
        ads.gameObject.SetActive(true);
        Frames.Run();

        ads.request_video();
        ads.request_inter_time();
        Assert.False(panel.But_Video.interactable);
        Frames.Run();
        Assert.True(panel.But_Video.interactable);
        Assert.True(panel.But_Inter.interactable);
        panel.Press_Show_Video();
        Assert.Equal(20000, mgc.Money);
        Assert.Equal("+ 10000 $", panel.t_Reward.text);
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
        ms.ClassSquadeCreater = new[] { card.gameObject, card.gameObject };
        var reward = Wire(Build<Reward_Panel_Scripts>("Reward"), "Panel_Get_Rew");
        reward.Panel_Get_Rew.SetActive(false);
        reward.gameObject.SetActive(true);
        Frames.Run();
        Assert.Equal("Reward for watching the video.", reward.tv_name.text);
        Assert.Equal("Ad is ready, pleas click here!", reward.tv_sbuttontext.text);
        Assert.Equal("Advertising is ready, click here!", reward.ti_sbuttontext.text);

        reward.ShowRewardBasedVideo();
        Assert.True(reward.Panel_Get_Rew.activeSelf);
        Assert.Equal(17500, mgc.Money);
        Assert.Equal("$ 17500", card.T_TopMoney.text);
        reward.Show_RewardInterstitial();
        Assert.Equal(20000, mgc.Money);
        reward.ShowRewardBasedVideo();
        Assert.Equal(20000, mgc.Money);

        // The promo banner and the messages' store button open their pages.
        var promo = Wire(Build<MM_ADSITEM_Scripts>("Promo"), "titlepanel");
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
