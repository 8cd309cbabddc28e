using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The GP campaign's map scene: MS (Main_Scripts with the mission script), the player's group "Долг" and the group
// "Свобода", a capture point, the unit shop and the squad prefab, built as the scene and its prefabs would hold them.
public class GPTests : Scene
{
    GameObject Prefabs;
    Main_Scripts MS;
    GP_Group_Scripts Me, They;
    GP_Local_Scripts Point;
    GameObject SquadPfb, Armour;

    public GPTests() { Prefabs = new GameObject("Prefabs"); Prefabs.SetActive(false); }

    // A prefab: kept under an inactive holder, so only its copies wake and run.
    GameObject Prefab(string name, string tag, params Type[] with)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.SetParent(Prefabs.transform);
        foreach (var t in with) Add(g, t);
        return g;
    }

    void Map(bool point = true)
    {
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().gameObject.AddComponent<CameraScroller>();
        foreach (var n in new[] { "NpcContainer", "OthContainer", "MonsterContainer", "MapContainer" }) new GameObject(n);
        new GameObject("SR") { tag = "S_Replic" }.AddComponent<AudioSource>();
        new GameObject("SE") { tag = "S_Effect" }.AddComponent<AudioSource>();
        MS = Build<Main_Scripts>("MS", typeof(AudioSource), typeof(GP_MissionMain_Scripts), typeof(Ads_Script), typeof(GP_Ad_Scr));
        MS.text_NameGroupThis = "Долг";
        MS.F_SX = MS.M_SX = MS.R_SX = MS.E_SX = MS.GetComponent<AudioSource>();
        MS.AmbientSound = MS.WarfareClipArray = MS.SqadeDeath = MS.MonsterRoar = Clips();
        MS.C_Frend = Color.green; MS.C_Enemy = Color.red; MS.C_Neutral = Color.white;
        MS.allmap = 18;
        MS.SmallMesPrefb = Fill(Prefab("SmallMes", "Mes_Small", typeof(GP_SmallMessage)).GetComponent<GP_SmallMessage>()).gameObject;
        MS.PrefabMessageSquade = Fill(Prefab("MesSquade", "Mes_Sq", typeof(AudioSource), typeof(Animator), typeof(GP_Message_Squade_Scripts)).GetComponent<GP_Message_Squade_Scripts>()).gameObject;
        MS.PrefabGoFrend = Fill(Prefab("GoFrend", "Mes_Frend", typeof(GP_GoFrendPanel_Scripts)).GetComponent<GP_GoFrendPanel_Scripts>(), "PanelMes", "MesSmall", "PanelApply", "TextCanHelpenemy", "TextCanFrendEnemy").gameObject;
        var mis = MS.GetComponent<GP_MissionMain_Scripts>();
        mis.coordinator = new GameObject("coordinator");
        mis.PrefabMessageMission = Prefab("MesMission", "Untagged");
        foreach (var n in new[] { "Status", "NameMission" }) new GameObject(n).AddComponent<Text>().transform.SetParent(mis.PrefabMessageMission.transform);
        MS.LeftPanel = Fill(Build<GP_LeftInfoPanel_Scripts>("LeftInfoPanel", typeof(Animator)), "PanelInfoSquade", "PanelGun", "PanelInfoLocal", "SubPanel_AnomalInfo", "GunCreate", "PL_Main", "PL_Neutral", "PL_Enemy").gameObject;
        MS.gameObject.SetActive(true);
        MS.LeftPanel.SetActive(true);

        Armour = Fill(Prefab("Armour", "Untagged", typeof(GP_TraderArmoreItem_Scripts)).GetComponent<GP_TraderArmoreItem_Scripts>()).gameObject;
        SquadPfb = Prefab("Squade", "Squade", typeof(Image), typeof(CircleCollider2D), typeof(LineRenderer), typeof(AudioSource), typeof(Animator));
        var sq = Fill(SquadPfb.AddComponent<GP_Squade_Scripts>());
        sq.Art1 = sq.Art2 = sq.Art3 = 999;
        sq.MoveSpeed = 1;
        sq.FinishPosPrefab = Prefab("Finish", "Finish");
        sq.WarriorSquade = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            sq.WarriorSquade[i] = new GameObject("Warrior_" + i);
            sq.WarriorSquade[i].transform.SetParent(SquadPfb.transform);
            sq.WarriorSquade[i].SetActive(false);
            sq.WarriorSquade[i].AddComponent<GP_Warrior_Scripts>().MyarmorePFB = Armour;
        }
        Me = Group("Долг", 0);
        They = Group("Свобода", 1);
        Me.Bot = false;

        var weapons = new GameObject("AllWeapon").AddComponent<ItemsScripts>();
        weapons.WeaponArray = new[] { Weapon(0, 10, 500), Weapon(1, 25, 800) };
        MS.AllUnitArray = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            var unit = Build<GP_Unit_Class_Scripts>("Unit_" + i, typeof(Image));
            Fill(unit);
            unit.Index_Class = i; unit.NameUnit = "Боец " + i; unit.Health = 100; unit.Armor = 5; unit.Unit_Cost = 1000;
            unit.PanelAllWeapon = weapons.gameObject;
            new GameObject("t_Name").AddComponent<Text>().transform.SetParent(unit.transform);
            unit.gameObject.SetActive(true);
            MS.AllUnitArray[i] = unit.gameObject;
        }
        if (point) Point = LocalPoint("Точка_1");
    }

    GP_Group_Scripts Group(string name, int id)
    {
        var g = Build<GP_Group_Scripts>(name);
        g.s_NameGroup = name; g.s_NameSquade = "Отряд " + name; g.s_NameHero = "Герой " + name; g.Identider = id;
        g.RelativeValue = new int[2];
        g.WeaponIndexArray = new int[6];
        g.UnitIcon = new Sprite[10];
        g.SquadePrefab = SquadPfb;
        g.PrefabNewLevel = Prefab("NewLevel", "Untagged");
        var rep = new GameObject("Replicator").AddComponent<GP_Replicator_Scripts>();
        rep.Ready_AClip = rep.Move_AClip = rep.Attack_AClip = rep.Kill_AClip = rep.Control_AClip = Clips();
        g.MyReplicator = rep.gameObject;
        g.gameObject.SetActive(true);
        return g;
    }

    GameObject Weapon(int index, int attack, int cost)
    {
        var w = new GameObject("Weapon_" + index).AddComponent<GP_Weapon_Scripts>();
        w.Index_Weapon = index; w.AttackWeapon = attack; w.CostWeapon = cost; w.AttackSpeed = 1; w.NameWeapon = "Ствол " + index;
        return w.gameObject;
    }

    GP_Local_Scripts LocalPoint(string name, GameObject map = null)
    {
        var l = Build<GP_Local_Scripts>(name, typeof(Image), typeof(CircleCollider2D));
        if (map) l.transform.SetParent(map.transform);
        l.gameObject.tag = "Local";
        var bar = Prefab("Zahvat", "Untagged", typeof(Image), typeof(ZahvatPrecess_Scripts));
        bar.GetComponent<Image>().fillAmount = 0;
        l.PrefabZahvat = bar;
        l.gameObject.SetActive(true);
        return l;
    }

    // A squad of the group with its first warriors in service, as the group or the save would set it up.
    GP_Squade_Scripts Squad(GP_Group_Scripts group, int warriors, Vector3 at)
    {
        var s = UnityEngine.Object.Instantiate(SquadPfb, at, Quaternion.identity).GetComponent<GP_Squade_Scripts>();
        s.NameGroup = group.s_NameGroup; s.NameSquade = "Альфа";
        for (int i = 0; i < warriors; i++) s.WarriorSquade[i].SetActive(true);
        s.ResetStat();
        return s;
    }

    GameObject GunPfb()
    {
        var gun = Prefab("Gun", "Gun", typeof(AudioSource), typeof(GP_Gun_Scripts)).GetComponent<GP_Gun_Scripts>();
        var core = new GameObject("Core");
        core.transform.SetParent(gun.transform);
        new GameObject("Starter").transform.SetParent(core.transform);
        gun.PrefabBullet = Prefab("Bullet", "Untagged", typeof(BulletScripts));
        gun.Smoke = new GameObject("Smoke");
        gun.Smoke.transform.SetParent(gun.transform);
        gun.GunAttack = 7; gun.GunHealth = gun.OldHeal = 500;
        return gun.gameObject;
    }

    static void Enter(Component at, Component who) { Frames.Send(at.gameObject, "OnTriggerEnter2D", who.GetComponent<CircleCollider2D>() as Collider2D); }
    static void Exit(Component at, Component who) { Frames.Send(at.gameObject, "OnTriggerExit2D", who.GetComponent<CircleCollider2D>() as Collider2D); }

    void Hostile() { Me.RelativeValue[1] = -5000; They.RelativeValue[0] = -5000; }

    // 49: a squad on a neutral point captures it for its group; an enemy squad starts a capture of it only when the
    // groups are at war, and the capture fails when it leaves.
    [Fact]
    public void SquadCapturesPointAndOnlyEnemiesContestIt()
    {
        Map();
        var mine = Squad(Me, 1, Point.transform.position);
        Frames.Run();
        Enter(Point, mine);
        Assert.True(Point.Zahvat);
        Frames.Run(50, 0.5f);
        Assert.Equal("Долг", Point.LocalGroupZahvatchik);
        Assert.True(Point.Zahvachenno && !Point.Zahvat);
        Assert.Equal(1, Me.ZahvatPosition);
        Assert.Equal(55, Me.Exp);
        Assert.Equal("Точка: Точка_1. Захвачена!", GameObject.FindWithTag("Mes_Sq").GetComponent<GP_Message_Squade_Scripts>().t_Message.text);
        Assert.Equal(1, MS.mapcontrol);
        Assert.True(MS.SayAny);

        var theirs = Squad(They, 1, Point.transform.position);
        Frames.Run();
        Enter(Point, theirs);
        Assert.False(Point.Zahvat);
        Hostile();
        Enter(Point, theirs);
        Assert.True(Point.Zahvat);
        Exit(Point, theirs);
        Frames.Run(2);
        Assert.False(Point.Zahvat);
        Assert.Equal("Долг", Point.LocalGroupZahvatchik);

        // A bot squad that has come to a free point and captures it is sent on to another one.
        var free = LocalPoint("Точка_2");
        Enter(free, theirs);
        theirs.Move = false; theirs.MyTargetMove = null;
        Frames.Run(50, 0.5f);
        Assert.Equal("Свобода", free.LocalGroupZahvatchik);
        Assert.True(theirs.Move && theirs.MyTargetMove);
    }
    // 48: hostile squads that meet fight until one is gone; the winner's group counts the kill and the winner leaves
    // the fight. Squads of groups at peace pass by.
    [Fact]
    public void HostileSquadsFightToTheEndFriendsPassBy()
    {
        Map();
        var mine = Squad(Me, 3, new Vector3(0, 0, 0));
        var theirs = Squad(They, 1, new Vector3(0, 0, 0));
        Frames.Run();
        Enter(mine, theirs);
        Assert.Null(mine.MyTargetAttack);
        Hostile();
        Enter(mine, theirs);
        Enter(theirs, mine);
        Assert.True(mine.WarriorSquade[2].GetComponent<GP_Warrior_Scripts>().Fight);
        Assert.Equal("Ведем бой с противником!", GameObject.FindWithTag("Mes_Sq").GetComponent<GP_Message_Squade_Scripts>().t_Message.text);
        Frames.Run(10, 0.5f);
        Assert.False(theirs);
        Assert.Equal(1, Me.Killenemy);
        Assert.Equal(25, Me.Exp);
        Assert.False(mine.WarriorSquade[0].GetComponent<GP_Warrior_Scripts>().Fight);
        // the last hit comes in the frame in which their squad dies, before it goes at the frame's end
        Assert.Equal(300 - 4 * 10, mine.Health);
    }

    // 48: a spawner puts out monsters made stronger by the surges and the skill; a monster fights the squad it meets,
    // and its death frees the spawner's slot and pays the squad's group.
    [Fact]
    public void SpawnedMonstersFightSquadsAndPayOnDeath()
    {
        Map();
        MS.surgesLifes = 2; MS.skillLevel = 1;
        var monster = Fill(Prefab("Monster", "Monster", typeof(Image), typeof(Animator), typeof(GP_MonsterSquade_Scripts)).GetComponent<GP_MonsterSquade_Scripts>());
        monster.Health = 50; monster.Damage = 10; monster.OldAttackspeed = 1; monster.AttackClip = monster.DeathClip = Clips();
        MS.MonsterArray = new[] { monster.gameObject, monster.gameObject, monster.gameObject };
        var spawner = Fill(Build<GP_MosterSpawner_Scripts>("Logovo"));
        spawner.tag = "MonsterSpawner";
        spawner.HealtMonsterBase = 1000;
        new GameObject("ACT").transform.SetParent(spawner.transform);
        spawner.gameObject.SetActive(true);
        Frames.Run(2);
        var m = GameObject.FindWithTag("Monster").GetComponent<GP_MonsterSquade_Scripts>();
        Assert.Equal(1, spawner.NowKol);
        Assert.Equal(100, m.Health);
        Assert.Equal(15, m.Damage);
        var mine = Squad(Me, 2, m.transform.position);
        Frames.Run();
        Enter(m, mine);
        Assert.Same(m.gameObject, mine.MyTargetAttack);
        Frames.Run(12, 0.5f);
        Assert.False(m);
        Assert.Equal(0, spawner.NowKol);
        Assert.Equal(1, Me.KillMonster);
        Assert.Equal(30, Me.Exp);
        Assert.True(mine.Health < mine.HealthOld);
    }

    // 48: a gun fires at an enemy squad in range, hurting it each shot, and the squad fights back; others pass.
    [Fact]
    public void GunShootsEnemySquadsInRange()
    {
        Map();
        var gun = UnityEngine.Object.Instantiate(GunPfb()).GetComponent<GP_Gun_Scripts>();
        gun.GunGroup = "Долг";
        var theirs = Squad(They, 1, new Vector3(0, 0, 0));
        Frames.Run();
        Enter(gun, theirs);
        Assert.Null(gun.TargetAttack);
        Hostile();
        theirs.Refresh();
        Enter(gun, theirs);
        Frames.Run(50, 0.02f);
        Assert.Same(gun.gameObject, theirs.MyTargetAttack);
        Assert.True(theirs.Health <= 100 - 5 * 7);
        Assert.True(gun.GunHealth < 500);
    }
    static string SaveFile { get { return Application.persistentDataPath + "/WG241_Долг.gd"; } }

    // 47: the group menu offers Continue only when that group's save exists; Continue picks the group and the loader
    // asks for the "Continue" scene; delete-all wipes the prefs and goes back to the menu.
    [Fact]
    public void GroupMenuContinuesOnlyFromASave()
    {
        var scm = Build<Small_Loader_Scripts>("SCM", typeof(Animator));
        scm.gameObject.SetActive(true);
        File.Delete(SaveFile);
        var menu = Fill(Build<GP_GroupsMenu_Groups>("Menu"));
        menu.NameGroup = "Долг";
        menu.gameObject.SetActive(true);
        Frames.Run();
        Assert.False(menu.Button_Cont.gameObject.activeSelf);
        Assert.True(menu.No_Cont.gameObject.activeSelf);
        File.WriteAllBytes(SaveFile, new byte[0]);
        Frames.Send(menu.gameObject, "Start");
        Assert.True(menu.Button_Cont.gameObject.activeSelf);
        menu.PressCont();
        Assert.Equal("Долг", PlayerPrefs.GetString("Group"));
        Assert.True(scm.GetComponent<Animator>().GetBool("GoNext"));
        scm.LoadScene();
        Assert.Equal("Continue", SceneManager.Requested);
        menu.PressdeleteAll();
        Assert.False(PlayerPrefs.HasKey("Group"));
        scm.LoadScene();
        Assert.Equal("MainMenu", SceneManager.Requested);
    }

    // The group's save file: on the map "Кордон" the point "Точка_1" is held by "Свобода", and the player's squad
    // "Альфа" has one warrior and 150 health; "Свобода" is at war with the player; the player has 777.
    static PProfile_Class Profile()
    {
        var p = new PProfile_Class();
        p.NameLocalLoad = "Кордон"; p.Skill = 2; p.SaveStatus = 1;
        p.Ar_ClassMap[0].NameMap = "Кордон";
        p.Ar_ClassMap[0].Array_Local[0].NameLocal = "Точка_1";
        p.Ar_ClassMap[0].Array_Local[0].NameGroupZahvat = "Свобода";
        p.Ar_ClassMap[0].Array_Local[0].NameBaseGroup = "";
        p.Ar_ClassMap[0].KolSquade = 1;
        var npc = p.Ar_ClassMap[0].Array_NPC[0];
        npc.NameGroupSquade = "Долг"; npc.NameSquade = "Альфа"; npc.Health = npc.HealthOld = 150; npc.MoveSpeed = 1;
        npc.Art_1 = npc.Art_2 = npc.Art_3 = 999;
        for (int k = 1; k < 5; k++) npc.Array_Warrior[k].IndexUnit = 10;
        p.Array_Group[0].Money = 777;
        p.Array_Group[1].Relative[0] = -5000;
        return p;
    }

    static void WriteSave(PProfile_Class p)
    {
        using (var f = File.Create(SaveFile)) new BinaryFormatter().Serialize(f, new List<PProfile_Class> { p });
    }

    static PProfile_Class ReadSave()
    {
        using (var f = File.OpenRead(SaveFile)) return ((List<PProfile_Class>)new BinaryFormatter().Deserialize(f)).Last();
    }

    // The map scene's save object, with the map "Кордон" and its point, over the group's save file.
    GP_SaveLoad_scripts Continue()
    {
        PlayerPrefs.SetString("Group", "Долг");
        Map(false);
        var map = Prefab("Кордон", "Untagged");
        LocalPoint("Точка_1", map);
        var save = Build<GP_SaveLoad_scripts>("SaveLoad");
        save.ArrayClasses = new[] { Me.gameObject, They.gameObject };
        save.Ar_Map_Prefab = new[] { map, Prefab("Бар", "Untagged") };
        save.ArrayUnit = MS.AllUnitArray.Take(5).ToArray();
        save.PrefabSquade = SquadPfb;
        MS.Save_Loader = save.gameObject;
        MS.GetComponent<GP_MissionMain_Scripts>().SaveLoader = save.gameObject;
        MS.Artarray = new[] { new GameObject("Art_0").AddComponent<GP_Artifact_Scripts>().gameObject };
        MS.CheckToHard();
        save.gameObject.SetActive(true);
        Frames.Run(2);
        return save;
    }

    // 47: continuing loads the group's save: the difficulty, the map and its owners, the squads, the groups' money
    // and relations; a save then writes the live state, which the next continue brings back.
    [Fact]
    public void ContinueLoadsTheSaveAndSaveWritesTheLiveState()
    {
        WriteSave(Profile());
        var save = Continue();
        Assert.Equal(2, MS.skillLevel);
        Assert.Equal(200, MS.DivHealthSkill);
        Assert.Equal(777, Me.Money);
        var point = GameObject.Find("Точка_1").GetComponent<GP_Local_Scripts>();
        Assert.Equal("Свобода", point.LocalGroupZahvatchik);
        Assert.True(point.Enemy);
        var squad = GameObject.Find("Squade_Долг").GetComponent<GP_Squade_Scripts>();
        Assert.Equal(150, squad.Health);
        Assert.True(squad.MySquade && squad.WarriorSquade[0].activeSelf && !squad.WarriorSquade[1].activeSelf);

        Me.Money = 1234;
        squad.transform.position = new Vector3(2, 3, 0);
        save.Save_Game();
        Frames.Reset();
        Prefabs = new GameObject("Prefabs");
        Prefabs.SetActive(false);
        Continue();
        Assert.Equal(1234, Me.Money);
        Assert.Equal(new Vector3(2, 3, 0), GameObject.Find("Squade_Долг").transform.position);
    }
    static GameObject[] Slots(string name, int n, Type with = null)
    {
        return Enumerable.Range(0, n).Select(i =>
        {
            var g = new GameObject(name + i);
            if (with != null) Add(g, with);
            new GameObject("NS").AddComponent<Text>().transform.SetParent(g.transform);
            return g;
        }).ToArray();
    }

    GP_TraderArmoreItem_Scripts ArmourItem(GP_TraderPanel_Scripts panel, int cls, int health, int armore)
    {
        var a = Fill(Build<GP_TraderArmoreItem_Scripts>("Armour_" + cls));
        a.TradePanel = panel.gameObject; a.ThisArmorClass = cls; a.AddHealth = health; a.Armore = armore; a.Cost = 100;
        a.gameObject.SetActive(true);
        return a;
    }

    // 51: a squad at the trader is listed there; the trader's panel shows its warriors and sells weapons and armour
    // for the chosen warrior, swapping the old item's stats for the new one's, and refuses what the group can't pay.
    [Fact]
    public void TraderSellsWeaponsAndArmourToTheSquadAtTheSpot()
    {
        Map();
        var panel = Fill(Build<GP_TraderPanel_Scripts>("TradePanel"), "PanelTrade", "WeaponPanelShop", "PanelMisActor", "PanelNoMoney", "PanelBuyComplete");
        panel.Squades = new GameObject[5];
        panel.EmptyPoints = Slots("Point", 5);
        panel.MyWarriorPaneltradeObject = Slots("WarriorSlot", 5, typeof(GP_TrandePanelWarrior_Scripts));
        panel.MyWarriorIcons = panel.MyWarriorPaneltradeObject.Select(g => g.AddComponent<Image>()).ToArray();
        foreach (var w in panel.MyWarriorPaneltradeObject.Select(g => Fill(g.GetComponent<GP_TrandePanelWarrior_Scripts>())))
        {
            w.MainTradePanel = panel.gameObject;
            w.Checker = new GameObject("Checker");
        }
        MS.TradePanel = panel.gameObject;
        var spot = Build<GP_TradeSpot_Scripts>("Trader");
        var act = new GameObject("ACT");
        act.transform.SetParent(spot.transform);
        act.SetActive(false);
        spot.gameObject.SetActive(true);
        var mine = Squad(Me, 2, new Vector3(0, 0, 0));
        Frames.Run();

        Enter(spot, mine);
        Assert.Same(mine.gameObject, panel.Squades[0]);
        Assert.Equal("Альфа", panel.EmptyPoints[0].transform.Find("NS").GetComponent<Text>().text);
        Assert.True(act.activeSelf);
        spot.ClickToTrader();
        Assert.Equal(0, Time.timeScale);
        panel.PressToAmmunitionShop();
        var warrior = mine.WarriorSquade[0].GetComponent<GP_Warrior_Scripts>();
        Assert.Same(warrior.gameObject, panel.Warriorchecket);

        Me.Money = 1000;
        panel.Weponchecket = MS.AllUnitArray[0].GetComponent<GP_Unit_Class_Scripts>().PanelAllWeapon.GetComponent<ItemsScripts>().WeaponArray[1];
        panel.PressBuyWeapon();
        Assert.Equal(200, Me.Money);
        Assert.Equal(20 - 10 + 25, mine.Attack);
        Assert.Equal(25, warrior.Attack);
        panel.PressBuyWeapon();
        Assert.True(panel.PanelNoMoney.activeSelf);

        ArmourItem(panel, 1, 20, 3).PressToArmoreBuy();
        ArmourItem(panel, 2, 35, 6).PressToArmoreBuy();
        Assert.Equal(0, Me.Money);
        Assert.Equal(200 + 35, mine.Health);
        Assert.Equal(10 + 6, mine.Armore);
        Assert.Equal(2, warrior.MyArmoreIndex);
        Assert.Equal(100 + 35, warrior.HealthWarrior);

        panel.PressExit();
        Assert.Equal(1, Time.timeScale);
        Exit(spot, mine);
        Assert.Null(panel.Squades[0]);
        Assert.False(act.activeSelf);
    }

    // 52: units bought in the shop go into the squad builder's vacancies, and the builder makes a squad of them at the
    // group's base with each warrior's unit and weapon; without a base or over the limit no squad is made.
    [Fact]
    public void ShopUnitsBuildANewSquadAtTheBase()
    {
        Map();
        var info = Fill(Build<GP_UnitInfoPanel_Scripts>("UnitInfo"), "NoMOneyPanel", "PanelBuy", "PanelNoBuy", "PanelBuyActor", "ButtonAddToSquade");
        info.LeftPanel = MS.LeftPanel;
        info.gameObject.SetActive(true);
        var unit = MS.AllUnitArray[1].GetComponent<GP_Unit_Class_Scripts>();
        unit.Panel_Info_Unit = info.gameObject;
        Me.Money = 5000;
        unit.Press_ToUnit();
        Assert.True(info.PanelBuy.activeSelf);
        info.SliderKol.value = 3;
        info.SliderChange();
        info.PressBuy();
        Assert.Equal(2000, Me.Money);
        Assert.Equal(3, unit.Unit_Kol);

        var builder = Fill(Build<GP_SquadeCreate_Scripts>("SquadeCreate"), "PanelCreateSquade", "PanelOption", "MesNoBase");
        new GameObject("Text").AddComponent<Text>().transform.SetParent(builder.MesNoBase.transform);
        builder.SquadePrefab = SquadPfb;
        builder.VacantPanel = Slots("Vacant", 5, typeof(GP_Vacant_Scripts));
        foreach (var v in builder.VacantPanel) v.AddComponent<Image>();
        builder.gameObject.SetActive(true);
        unit.VacantPanel = builder.VacantPanel;
        var open = new GameObject("Squade_NewPanel");
        unit.Press_ToUnit();
        unit.Press_ToUnit();
        Assert.Equal(1, unit.Unit_Kol);
        builder.VacantPanel[1].GetComponent<GP_Vacant_Scripts>().PressVacant();
        Assert.Equal(2, unit.Unit_Kol);

        Me.SquadeLimit = 2;
        builder.PressCreate();
        Assert.Equal("На локации нет вашей базы. Организуйте её и создавайте отряды!", builder.MesNoBase.transform.Find("Text").GetComponent<Text>().text);
        Me.Base = Point.gameObject;
        builder.PressCreate();
        var squad = GameObject.Find("Squade_Долг").GetComponent<GP_Squade_Scripts>();
        Assert.True(squad.WarriorSquade[0].activeSelf && !squad.WarriorSquade[1].activeSelf);
        Assert.Equal(1, squad.WarriorSquade[0].GetComponent<GP_Warrior_Scripts>().MyUniIndex);
        Assert.Equal(100, squad.Health);
        Assert.Equal(1, Me.SquadeOnMap);
        Assert.True(squad.Move);
        Me.SquadeOnMap = 2;
        unit.Press_ToUnit();
        builder.PressCreate();
        Assert.Equal("Превышен лимит отрядов. Захватите больше точек!", builder.MesNoBase.transform.Find("Text").GetComponent<Text>().text);
        UnityEngine.Object.Destroy(open);
    }
    // 50: the info panels report the group's state; the left panel offers a base on the group's own point; the
    // structure panel lights the build dots on the group's points, and a dot builds the chosen gun there.
    [Fact]
    public void PanelsReportTheGroupAndBuildGunsOnItsPoints()
    {
        Map();
        var other = LocalPoint("Точка_2");
        MS.Local = new[] { Point.gameObject, other.gameObject };
        Point.LocalGroupZahvatchik = "Долг";
        Me.ZahvatPosition = 1;
        Me.Money = 3000;
        var save = Build<GP_SaveLoad_scripts>("SaveLoad");
        save.NameMapLoad = "Кордон";
        MS.Save_Loader = save.gameObject;
        var info = Fill(Build<GP_InfoPanel_Scripts>("InfoPanel"));
        var mini = Fill(Build<GP_Minipanel_Scripts>("MiniPanel", typeof(Animator)));
        var structure = Fill(Build<GP_StructurePanel_Scripts>("StructurePanel"), "CanvasStructureInstance");
        structure.PanelMiniMain = MS.LeftPanel;
        structure.PrefabGun = GunPfb();
        structure.CostTihistruct = 2000;
        var dots = new[] { Point, other }.Select(l => { var d = new GameObject("Dot"); d.AddComponent<GP_StructDot_Scripts>(); d.transform.SetParent(l.transform); d.SetActive(false); return d; }).ToArray();
        MS.ArDot = dots;
        foreach (var g in new Component[] { info, mini, structure }) g.gameObject.SetActive(true);
        Frames.Run();

        info.Refresh();
        Assert.Equal("Влияние на локации: 50 %", info.t_RatingLocal.text);
        Assert.Equal("На этой локации у вас нет базы.", info.BaseName.text);
        mini.Press_Mission();
        Assert.Equal("Захват локации : Кордон", mini.t_namelocalonzahvat.text);
        Assert.Equal("Нет задания", mini.t_MissionName.text);
        Assert.Equal(1, mini.SliderZahvaTLocal.value);

        var left = MS.LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>();
        left.LocalInformer = Point.gameObject;
        left.PanelInfoOpen();
        Assert.True(left.PL_Main.activeSelf && left.ButtonCreateBase.interactable);
        left.PressMakeBase();
        Assert.Same(Point.gameObject, Me.Base);
        Assert.Equal("Долг", Point.BaseGroup);

        structure.Press_Structure();
        Assert.True(dots[0].activeSelf && !dots[1].activeSelf);
        dots[0].GetComponent<GP_StructDot_Scripts>().PressToDot();
        var gun = GameObject.FindWithTag("Gun");
        Assert.Equal("Долг", gun.GetComponent<GP_Gun_Scripts>().GunGroup);
        Assert.Equal(Point.transform.position, gun.transform.position);
        Assert.False(dots[0].activeSelf);
    }
    // 53: a bot group with a base fills it with squads and its hero; from the relations list the player declares war,
    // which turns the group's squads and points hostile, and buys peace back; a group at peace whose base still shows
    // hostile offers friendship (refused: war), and its beaten squad asks for help (given: relations improve).
    [Fact]
    public void GroupsPopulateTheirBaseAndTheDiplomacyTurnsThem()
    {
        Map();
        MS.Local = new[] { Point.gameObject };
        MS.DivHealthSkill = 50;
        Point.LocalGroupZahvatchik = "Свобода";
        They.Base = Point.gameObject;
        They.Start_Group_Scripts();
        Assert.Equal(3, They.SquadeOnMap);
        Assert.Equal(1, They.ActorOnmap);
        Assert.Equal(5 * 100 + 50, They.ActorGO.GetComponent<GP_Squade_Scripts>().Health);

        var dialog = Fill(Build<GP_Info_GroupsPanel_Scripts>("InfoGroups"), "Panel_Say_Frend", "Panel_Say_Enemy", "Panel_Say_NoContact", "F_Main", "F_Relative", "F_SureWar", "F_Help", "F_Help_Thanks", "F_Help_By", "E_Main", "E_EndWar", "E_SurePeach");
        dialog.GT_TextGroupsComm = Res("GT_TextGroupsComm.xml");
        var entry = Build<GP_Relative_Group_Scripts>("Entry");
        entry.ThisGroupClassScr = They.gameObject;
        entry.InfoGroupPanel = dialog.gameObject;
        entry.gameObject.SetActive(true);
        Frames.Run();
        entry.PressToGroup();
        Assert.Equal("Нейтралы", dialog.TextstatGroups.text);
        Assert.Equal("Hello, neutral stalker. What do you want?", dialog.Text_answer.text);
        dialog.Press_War_Yes();
        Assert.Equal(-5000, Me.RelativeValue[1]);
        var theirs = GameObject.FindGameObjectsWithTag("Squade").Select(g => g.GetComponent<GP_Squade_Scripts>()).ToArray();
        Assert.All(theirs, q => Assert.True(q.Enemy && q.GetComponent<Image>().color == Color.red));
        Assert.True(Point.Enemy);

        Me.Money = 10000;
        dialog.Refresh_Panel();
        dialog.Press_EndWarYeah();
        Assert.Equal(0, Me.Money);
        Assert.Equal(2500, They.RelativeValue[0]);
        Assert.All(theirs, q => Assert.False(q.Enemy));

        Point.Enemy = true;
        They.ChechkRelatives();
        var offer = GameObject.FindWithTag("Mes_Frend").GetComponent<GP_GoFrendPanel_Scripts>();
        offer.Press_To_Message();
        Assert.Equal("От кого: Командир группировки Свобода.", offer.t_NameGroup.text);
        offer.Press_NO();
        Frames.Run();
        Assert.False(offer);
        Assert.Equal(-5000, They.RelativeValue[0]);

        MS.Mes_NameGroup = "Свобода";
        MS.EnemyCallHelpSquade();
        var help = GameObject.FindWithTag("Mes_Frend").GetComponent<GP_GoFrendPanel_Scripts>();
        help.Press_To_Message();
        help.Press_Ok();
        Assert.Equal(-4700, They.RelativeValue[0]);
        Assert.Equal(-4700, Me.RelativeValue[1]);
    }
    GP_Trooper_Main_Scripts Guide()
    {
        var guide = Build<GP_Trooper_Main_Scripts>("Проводник");
        guide.NamelocalGo = new[] { "Свалка", "Бар", "Армейские склады" };
        var act = new GameObject("ACT");
        act.transform.SetParent(guide.transform);
        act.SetActive(false);
        guide.gameObject.SetActive(true);
        return guide;
    }

    // 54: the commander hands out one mission at a time; a capture mission is done when the group takes the named
    // point, which pays the reward; the squad's message names its group and leads the camera to the point; the small
    // message counts the points held; the level-up notice shows the step.
    [Fact]
    public void CommanderMissionIsDoneByCapturingItsPoint()
    {
        Map();
        var mis = MS.GetComponent<GP_MissionMain_Scripts>();
        mis.PrefabGetObject = Prefab("Object", "Untagged");
        mis.Prefab_Personal_WaitObject = Prefab("Wait", "Untagged");
        var save = Build<GP_SaveLoad_scripts>("SaveLoad");
        save.NameMapLoad = "Кордон";
        mis.SaveLoader = save.gameObject;
        Guide();
        MS.Artarray = new[] { new GameObject("Art_0").AddComponent<GP_Artifact_Scripts>().gameObject };
        var commander = Fill(Build<GP_CommanderPanel_Scripts>("Commander"), "BlockText_NoMission", "BlockText_All", "BlockText_MissHave", "blockIHaveArtmis");
        commander.GT_endsText = Res("GT_endsText.xml");
        commander.Saveloader = save.gameObject;
        commander.gameObject.SetActive(true);
        Frames.Run();
        do { mis.NameMisson = ""; commander.Press_AskMission(); commander.Press_MissAccept(); } while (mis.Mission_Class != "zahvat");
        Assert.Equal("Захватить точку: Точка_1", mis.NameMisson);
        Assert.Equal("I need you to capture a point for us.", commander.t_Comm_AnswerText.text);
        commander.Press_AskMission();
        Assert.Equal("Ты еще предыдущее задание не выполнил... Иди работай!", commander.t_Comm_AnswerText.text);

        int pay = Me.Money + mis.RewardMoney;
        var mine = Squad(Me, 1, Point.transform.position);
        Frames.Run();
        Enter(Point, mine);
        Frames.Run(50, 0.5f);
        Assert.Equal(pay, Me.Money);
        Assert.Equal(1, mis.CompleteMission);
        Assert.Equal("", mis.NameMisson);
        var mes = GameObject.FindWithTag("Mes_Sq").GetComponent<GP_Message_Squade_Scripts>();
        Assert.Equal("Долг", mes.t_NaneGroup.text);
        mes.PressToMessage();
        Assert.Same(Point.transform, Camera.main.GetComponent<CameraScroller>().ObjectLook);
        Assert.Equal("Захваченно : 1 из 1", GameObject.FindWithTag("Mes_Small").GetComponent<GP_SmallMessage>().ThisMessText.text);

        Me.Level_group = 2;
        var level = Fill(Build<GP_LevelUp_Pref_Scripts>("LevelUp"));
        level.gameObject.SetActive(true);
        level.Show();
        Assert.Equal("1", level.t_Old.text);
        Assert.Equal("2", level.t_New.text);
    }
    // 55: a squad at the guide is listed in the guide's panel; going to a neighbouring map marks the squads to carry
    // over, saves with that map as the next to load and asks for the scene; the next map takes the squads in at
    // "Переход" and the camera follows them.
    [Fact]
    public void GuideCarriesSquadsToTheNextMap()
    {
        WriteSave(Profile());
        var save = Continue();
        var scm = Build<Small_Loader_Scripts>("SCM", typeof(Animator));
        scm.gameObject.SetActive(true);
        var panel = Fill(Build<GP_TrooperPanelMain_Scripts>("TrooperPanel"));
        panel.ButtonLocal = Enumerable.Range(0, 3).Select(i => new GameObject("B" + i).AddComponent<Button>()).ToArray();
        panel.ButtonLocalNameGo = Enumerable.Range(0, 3).Select(i => new GameObject("T" + i).AddComponent<Text>()).ToArray();
        panel.SquadeDot = Slots("Dot", 18);
        panel.NameLocalgo = new string[3];
        panel.Saveloadprefab = save.gameObject;
        MS.TrooperPanel = panel.gameObject;
        var guide = Guide();
        var squad = GameObject.Find("Squade_Долг").GetComponent<GP_Squade_Scripts>();
        Frames.Run();

        // The guide still opens for a squad left in range when the first one to come leaves.
        var first = Squad(Me, 1, new Vector3(0, 0, 0));
        first.MySquade = true;
        Enter(guide, first);
        Enter(guide, squad);
        Exit(guide, first);
        guide.ClickToTrooper();
        Assert.True(panel.gameObject.activeSelf);
        Exit(guide, squad);
        panel.gameObject.SetActive(false);
        guide.ClickToTrooper();
        Assert.False(panel.gameObject.activeSelf);

        Enter(guide, squad);
        guide.ClickToTrooper();
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("Альфа", panel.SquadeDot[0].transform.Find("NS").GetComponent<Text>().text);
        Assert.Equal("Бар", panel.ButtonLocalNameGo[1].text);
        panel.Press_1();
        Assert.Equal("DDestroy", squad.tag);
        Assert.Equal("Бар", ReadSave().NameLocalLoad);
        Assert.True(scm.GetComponent<Animator>().GetBool("GoNext"));
        scm.LoadScene();
        Assert.Equal("Game", SceneManager.Requested);

        UnityEngine.Object.Destroy(GameObject.Find("Кордон(Clone)"));
        new GameObject("Переход").transform.position = new Vector3(5, 5, 0);
        int before = Me.SquadeOnMap;
        Frames.Send(save.gameObject, "Start");
        Assert.Equal("Бар", save.NameMapLoad);
        Assert.Equal("Squade", squad.tag);
        Assert.Equal(new Vector3(5, 5, 0), squad.transform.position);
        Assert.Equal(before + 1, Me.SquadeOnMap);
        Assert.Same(squad.transform, Camera.main.GetComponent<CameraScroller>().ObjectLook);
    }
    static GameObject[] Hud()
    {
        var hud = new[] { "B_Menu", "PanelNavigation", "ControlPanel", "B_Info", "B_Unit", "B_Relatives", "B_Resouces", "B_Mission" }.Select(n => new GameObject(n)).ToArray();
        hud[1].transform.SetParent(GameObject.Find("LeftInfoPanel").transform);
        hud[2].AddComponent<Animator>();
        return hud;
    }

    // 56: the music plays and starts the tutorial on a first run only; the tutorial hides the HUD, leads the camera
    // and its marker to the base, and when finished brings the HUD back for good.
    [Fact]
    public void MusicStartsTheTutorialOnceAndItLeadsToTheBase()
    {
        Map();
        Me.Base = Point.gameObject;
        var hud = Hud();
        var marker = new GameObject("Checker") { tag = "MissCheck" };
        var music = Build<GP_MusicProcess_Scripts>("Music", typeof(AudioSource));
        music.MusicArray = Clips();
        music.PrefabStydy = Prefab("Study", "Untagged", typeof(GP_Study_Scripts));
        music.gameObject.SetActive(true);
        Frames.Run();
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        var study = GameObject.Find("Study(Clone)").GetComponent<GP_Study_Scripts>();
        Assert.All(hud, h => Assert.False(h.activeSelf));
        Point.transform.position = new Vector3(4, 0, 0);
        study.Press_Show_MyBase();
        Frames.Run(100);
        Assert.Same(Point.transform, Camera.main.GetComponent<CameraScroller>().ObjectLook);
        Assert.True(marker.transform.position.x > 3.9f);
        study.Press_Start();
        Frames.Run();
        Assert.All(hud, h => Assert.True(h.activeSelf));
        Assert.False(study);
        Assert.Equal(1, PlayerPrefs.GetInt("SDBComplete"));
        UnityEngine.Object.Instantiate(music.gameObject);
        Assert.Null(GameObject.Find("Study(Clone)"));
    }

    // 56: a surge closes the side panels and takes the clicks; it destroys the squads caught outside any point, but
    // not those of the zone's own groups, spares the sheltered ones for this surge only and restocks the anomalies;
    // at its end the controls come back and, online, an ad is asked for.
    [Fact]
    public void SurgeKillsUnshelteredSquadsAndEndsWithAnAd()
    {
        Map();
        var monolith = Group("Монолит", 1);
        var control = Hud()[2];
        var surge = Build<GP_Surge_Scripts>("Surge", typeof(AudioSource), typeof(GraphicRaycaster));
        surge.RandomFX = surge.RandomAmbienSurge = Clips();
        surge.gameObject.SetActive(true);
        Point.Anomalies = true;
        var caught = Squad(Me, 1, new Vector3(0, 0, 0));
        var safe = Squad(Me, 1, new Vector3(0, 0, 0));
        var zone = Squad(monolith, 1, new Vector3(0, 0, 0));
        safe.SaveFromSurge = true;
        Frames.Run();
        Assert.False(surge.GetComponent<GraphicRaycaster>().enabled);
        surge.sound_Surge_Start();
        Assert.True(surge.GetComponent<GraphicRaycaster>().enabled);
        control.GetComponent<Animator>().SetBool("Open", true);
        surge.sound_Surge_Start();
        Assert.False(control.GetComponent<Animator>().GetBool("Open"));
        surge.KillSquade();
        Frames.Run();
        Assert.False(caught);
        Assert.True(safe && zone);
        Assert.False(safe.SaveFromSurge);
        Assert.InRange(Point.ArtefactHave, 2, 4);
        control.SetActive(false);
        surge.sound_Surge_End();
        Assert.True(control.activeSelf);

        Application.internetReachability = NetworkReachability.NotReachable;
        UnityEngine.Object.Instantiate(surge).SurgeDestroy();
        Frames.Run(3);
        Assert.Null(MS.GetComponent<Ads_Script>().RewardInter);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        surge.SurgeDestroy();
        Frames.Run(3);
        Assert.False(surge);
        Assert.NotNull(MS.GetComponent<Ads_Script>().RewardInter);
        Assert.False(MS.GetComponent<Ads_Script>().RewardInter.IsLoaded());
    }

    // 56: when the last map comes under control the ending shows the group's commander and words, and Next asks for
    // the "End" scene with the winner kept.
    [Fact]
    public void HoldingEveryMapEndsTheGame()
    {
        Map();
        var scm = Build<Small_Loader_Scripts>("SCM", typeof(Animator));
        scm.gameObject.SetActive(true);
        var end = Fill(Prefab("GameEnd", "GameEnd", typeof(GP_GameEndPrefab_Scripts)).GetComponent<GP_GameEndPrefab_Scripts>());
        end.GT_endsText = Res("GT_endsText.xml");
        end.GroupcommSprite = new Sprite[2];
        MS.PrefabGameEnd = end.gameObject;
        MS.allmap = 2;
        Frames.Run();
        var mis = MS.GetComponent<GP_MissionMain_Scripts>();
        mis.CheckToAllControl();
        Assert.Equal(0, MS.mapcontrol);
        Me.ZahvatPosition = 1;
        mis.CheckToAllControl();
        Assert.Null(GameObject.FindWithTag("GameEnd"));
        mis.CheckToAllControl();
        Frames.Run();
        var shown = GameObject.FindWithTag("GameEnd").GetComponent<GP_GameEndPrefab_Scripts>();
        Assert.Equal("Группировка: Долг", shown.NameGroup.text);
        Assert.Equal("Commander of group 0", shown.NameKommander.text);
        shown.Press_Next();
        Assert.Equal("Долг", PlayerPrefs.GetString("WinGroup"));
        scm.LoadScene();
        Assert.Equal("End", SceneManager.Requested);
    }
    // The anomaly: a player's squad entering it takes 5 radiation, unless it is of a group at home in the zone; with a
    // detector it searches, and every 10 s one artifact of the anomaly's classes goes to the stock until the anomaly
    // is empty; leaving stops the search.
    [Fact]
    public void AnomalyIrradiatesSquadsAndADetectorFindsItsArtifacts()
    {
        Map();
        var arts = new[] { "Медуза", "Ночная звезда" }.Select(n => { var a = new GameObject(n).AddComponent<GP_Artifact_Scripts>(); a.nameArt = n; return a; }).ToArray();
        MS.Artarray = arts.Select(a => a.gameObject).ToArray();
        Point.Anomalies = true; Point.ArtefactHave = 1; Point.Art_Min_Class = 1; Point.Art_Max_Class = 2;
        SquadPfb.GetComponent<GP_Squade_Scripts>().PrefabFindArt = Prefab("FindArt", "Untagged", typeof(GP_ArtFind_Scripts));
        var mine = Squad(Me, 1, Point.transform.position);
        var zombie = Squad(Group("Зомбированные", 1), 1, Point.transform.position);
        mine.DetectorArt = 1;
        Frames.Run();
        zombie.MySquade = true;
        Enter(Point, mine);
        Enter(Point, zombie);
        Assert.Equal(5, mine.radiation);
        Assert.Equal(0, zombie.radiation);

        Enter(mine, Point);
        Frames.Run(30, 0.5f);
        Assert.Equal(1, arts[1].kolatr);
        Assert.Equal(1, MS.AllartGet);
        Assert.Equal(0, Point.ArtefactHave);
        var finder = GameObject.Find("FindArt(Clone)");
        Exit(mine, Point);
        Frames.Run();
        Assert.False(finder);
    }
    // 49: an enemy squad that takes the player's base leaves the group without one.
    [Fact]
    public void EnemyTakesThePlayersBase()
    {
        Map();
        LocalPoint("Точка_2");
        Point.LocalGroupZahvatchik = "Долг"; Point.Zahvachenno = true; Point.BaseGroup = "Долг";
        Me.ZahvatPosition = 1;
        Hostile();
        var theirs = Squad(They, 1, Point.transform.position);
        Frames.Run();
        Assert.Same(Point.gameObject, Me.Base);
        Enter(Point, theirs);
        Frames.Run(50, 0.5f);
        Assert.Equal("Свобода", Point.LocalGroupZahvatchik);
        Assert.Null(Me.Base);
        Assert.Equal("", Point.BaseGroup);
        Assert.Equal(0, Me.ZahvatPosition);
    }
}
