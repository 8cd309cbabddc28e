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
        items.WeaponArray = new[] { Item<WeaponScripts>("Weapon", 100), Item<WeaponScripts>("Weapon", 300) };
        items.ArmoreArray = new[] { Item<ArmoreScripts>("Armore", 200), Item<ArmoreScripts>("Armore", 400) };
        items.MedicArray = new[] { Item<MedicalEquip_Scripts>("Medic", 50, "6_RKIT") };
        items.DetectorIcon = new[] { Item<DetectorItemScr>("Detector", 500) };
        items.ArtifactArray = new[] { Item<Artifact_Scripts>("Art", 1000), Item<Artifact_Scripts>("Art", 9000) };
        items.ArtifactArray[1].GetComponent<Artifact_Scripts>().Index = 1;
        items.QuestArray = new[] { Item<ItemQuest_Scripts>("Quest", 10) };
        items.WeaponArray[1].GetComponent<WeaponScripts>().Wepaon_Index = 1;
        items.ArmoreArray[1].GetComponent<ArmoreScripts>().Index_Armore = 1;
        items.ArmoreArray[0].GetComponent<ArmoreScripts>().HealthAdd = 200;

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
        ms.Prefab_Panl_Message = Message("Untagged");
        ms.SquadeInformer = new GameObject("SquadeInformer");
        ms.PositionMessageBottom = new GameObject("MessagesAt");
        ms.MonsterInLocal = 99;
        mgc = Faction("Stalker", 0);
        mgc.Bot = false;
        ms.MGC = mgc.gameObject;
        ms.gameObject.SetActive(true);
        mgc.Restart();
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
        typeof(T).GetField("Cost").SetValue(script, cost);
        return go;
    }

    GameObject Message(string tag)
    {
        var go = Prefab("Message", typeof(PanelMessage_Scripts));
        go.tag = tag;
        Wire(go.GetComponent<PanelMessage_Scripts>(), "GoldGetButton").GoldGetButton.AddComponent<Text>();
        return go;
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
        return gc;
    }

    // A squad as its prefab holds it: the core with Squade_Warrior and a child "Warrior_0".
    Squade_Warrior Squad(Transform parent, string pref = "Stalker")
    {
        var core = new GameObject("Squade_" + pref) { tag = "Squade" };
        core.transform.SetParent(parent);
        var sq = core.AddComponent<Squade_Warrior>();
        core.AddComponent<CircleCollider2D>();
        var warrior = new GameObject("Warrior_0");
        warrior.transform.SetParent(core.transform);
        warrior.AddComponent<Image>();
        warrior.AddComponent<CircleCollider2D>();
        warrior.AddComponent<WarriorScripts>().Core = core;
        sq.Mover = new GameObject("Mover").transform;
        sq.Mover.SetParent(core.transform);
        warrior.GetComponent<WarriorScripts>().MyMover = sq.Mover;
        sq.Warriors = new[] { warrior };
        sq.InventArray = new GameObject[6];
        sq.Artarray = new[] { 999, 999, 999, 999 };
        sq.Group_Pref = pref;
        sq.ActivWarrior = 1;
        sq.MasterInt = 999;
        sq.Weapon = items.WeaponArray[0];
        sq.Armore = items.ArmoreArray[0];
        sq.Health = sq.OldHealth = 100;
        return sq;
    }

    // Gives each unset Text, Image, Slider and Button field (and the GameObject fields named) an
    // object of its own under the script's object, as the scene's panel would hold them.
    static T Wire<T>(T script, params string[] objects) where T : MonoBehaviour
    {
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(script) is UnityEngine.Object o && o) continue;
            var go = new GameObject(f.Name);
            if (f.FieldType == typeof(GameObject) && objects.Contains(f.Name)) f.SetValue(script, go);
            else if (new[] { typeof(Text), typeof(Image), typeof(Slider), typeof(Button) }.Contains(f.FieldType))
                f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(go, null));
            else { UnityEngine.Object.Destroy(go); continue; }
            go.transform.SetParent(script.transform);
        }
        return script;
    }

    // ---- 12. training ----

    [Fact]
    public void TrainingQueuesACardChargesItTrainsAndSpawnsTheSquadAtTheBase()
    {
        var card = Build<SquadeUnitInfoScripts>("Card", typeof(Image), typeof(Button));
        var creator = Build<CreaterSquade_Scr>("Creater", typeof(Animator));
        Wire(card);
        card.Creater_Panel = creator.gameObject;
        card.Cost_Squade = 1500;
        card.TimeToCreateSquade = 1;
        card.HPOLD = 100;
        card.NameSquade = "Rookies";
        card.IndexSquade = 1;
        card.ActiveWarrior = 1;
        card.InventSquade = new[] { items.MedicArray[0] };
        card.Squade_Prefab = Squad(prefabs.transform).gameObject;
        Wire(creator);
        creator.WaitSquades = new GameObject[5];
        creator.WaitSquades_Nulls = Enumerable.Range(0, 5).Select(i => Make<Image>("Wait" + i)).ToArray();
        creator.gameObject.SetActive(true);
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
        Assert.Equal("E28", GameObject.FindWithTag("Mes_Bot").GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text);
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
}
