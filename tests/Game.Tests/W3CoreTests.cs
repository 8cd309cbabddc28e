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
    // A text that ships under src/Resources, as the scene hands it to a TextAsset field.
    static TextAsset Res(string name)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "Resources", name + ".xml"))) dir = dir.Parent;
        return new TextAsset(File.ReadAllText(Path.Combine(dir.FullName, "src", "Resources", name + ".xml")));
    }

    // The scene's widgets: every empty Text, Image, Button, Slider and AudioSource field of the script gets its own.
    static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (var f in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
        {
            if (f.FieldType == typeof(Text) || f.FieldType == typeof(Image) || f.FieldType == typeof(Button) || f.FieldType == typeof(Slider) || f.FieldType == typeof(AudioSource))
                f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(new GameObject(f.Name), null));
        }
        return script;
    }

    static PanelMessage_Scripts MessagePrefab()
    {
        var panel = Fill(Build<PanelMessage_Scripts>("Message"));
        panel.GoldGetButton = Make<Text>("Gold").gameObject;
        panel.gameObject.SetActive(true);
        return panel;
    }

    // The copy that Instantiate made of a prefab.
    static T Copy<T>(T prefab) where T : Component { return GameObject.Find(prefab.name + "(Clone)").GetComponent<T>(); }

    [Fact]
    public void NewCampaignWritesAFreshSaveAndAsksForTheGameWhileGoldFactionsStayLocked()
    {
        foreach (var n in new[] { "R_SX", "M_SX", "E_SX" }) Make<AudioSource>(n);
        var ui = Fill(Build<NewGame_MainScr>("NewGame", typeof(Animator)));
        ui.TA_EngLang = ui.TA_RusLang = Res("Text_Lang_Main_Game");
        ui.MyAudio = new GameObject("Audio");
        ui.MyAudio.SetActive(false);
        ui.FrendIconContainer = new[] { Make<Image>("F0") };
        var changer = Fill(Make<SceneChangerScripta>("LoadMap"));
        ui.PrefabloadMap = changer.gameObject;
        var free = Fill(Build<NewGame_GroupScr>("G0", typeof(Image)));
        var gold = Fill(Build<NewGame_GroupScr>("G1", typeof(Image)));
        gold.GoldStatus = 1000;
        var message = MessagePrefab();
        gold.PrefMessag = message.gameObject;
        free.Map_Index_1 = 0; free.Map_Index_2 = 1; free.Map_Prefs_1 = "Map_0"; free.Map_Prefs_2 = "Map_1";
        free.NameGroup_Pref = "Free"; gold.NameGroup_Pref = "Gold"; gold.Group_Index = 1;
        ui.AllGroups = new[] { free.gameObject, gold.gameObject };
        foreach (var g in new MonoBehaviour[] { free, gold }) { ((NewGame_GroupScr)g).UIMain = ui.gameObject; g.gameObject.SetActive(true); }
        ui.gameObject.SetActive(true);
        Frames.Run(2);
        Assert.Equal("Faction 1", free.NameGroup_text);
        Assert.Equal("Veteran", ui.t_vet.text);

        gold.Pres();
        Assert.Null(ui.Go_GheckGroups);
        Assert.True(Copy(message).GoldShow);
        Assert.Contains("blocked", message.Tx_DescrMes.text);

        free.Pres();
        Assert.Equal("Show_Info", ui.GetComponent<Animator>().PlayedState);
        Assert.Equal("Faction: Faction 1", free.t_Info_nameGroup.text);
        ui.Press_Map_2();
        ui.Press_Veteran();
        ui.Press_Start();
        Assert.Equal(("Map_1", "Free", 1, 2), (PlayerPrefs.GetString("W3_Map"), PlayerPrefs.GetString("W3_Group"), PlayerPrefs.GetInt("W3_MapIndex"), PlayerPrefs.GetInt("W3_Skill")));
        Assert.False(PlayerPrefs.HasKey("Gold"));
        using (var file = File.OpenRead(Application.persistentDataPath + "/SysfileWarGroups3.dg"))
            Assert.Equal(0, ((List<SaveClasses>)new BinaryFormatter().Deserialize(file)).Single().First);

        ui.instanceLoads();
        var loader = Copy(changer);
        Assert.Equal(("Game", "Sector 2"), (loader.Scenename, loader.T_LoadText.text));
        loader.LoadScene();
        Assert.Equal("Game", SceneManager.Requested);
    }

    static void WriteSave(SaveClasses save)
    {
        using (var file = File.Create(Application.persistentDataPath + "/SysfileWarGroups3.dg"))
            new BinaryFormatter().Serialize(file, new List<SaveClasses> { save });
    }

    [Fact]
    public void GlobalMapShowsEachSectorsOwnersAndEntersOrLeaves()
    {
        var save = new SaveClasses();
        var played = save.MapArray[0];
        played.First = played.My = 1; played.AllLocal = 3;
        played.LocalArray[0].ControlPref = "Free"; played.LocalArray[0].Identific = 1;
        played.LocalArray[1].ControlPref = "Enemy";
        played.SquadeArray[0].NameGroup = "Free"; played.SquadeArray[0].MasterInt = 2;
        save.MapArray[1].First = 1; save.MapArray[1].AllLocal = 2;
        WriteSave(save);
        PlayerPrefs.SetString("W3_Group", "Free");

        var gm = Fill(Build<GMMain_Scripts>("GM", typeof(Animator)));
        gm.TA_EngLang = gm.TA_RusLang = Res("Text_Lang_Main_Game");
        gm.GlobeEventText = new string[6];
        gm.AllGroupArray = new[] { "Free", "Enemy" };
        gm.AllGroupArrayLocalied = new string[2];
        var changer = Fill(Make<SceneChangerScripta>("LoadMap"));
        gm.PrefabloadMap = changer.gameObject;
        var sectors = new[] { "Map_0", "Map_1", "Map_2" }.Select(n => Fill(Make<Global_Local_Scripts>(n))).ToArray();
        foreach (var s in sectors)
        {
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
        sectors[1].PressLocal();
        Assert.Equal(("", "Captured: 0 / 2"), (gm.t_GroupListText.text, gm.title_slid_zah.text));

        gm.PressPlay();
        Assert.Equal("GM_M_Anim_Play", gm.GetComponent<Animator>().PlayedState);
        gm.instanceLoads();
        Assert.Equal(("Map_1", 1), (PlayerPrefs.GetString("W3_Map"), PlayerPrefs.GetInt("W3_MapIndex")));
        Assert.Equal(("Game", "Sector 2"), (Copy(changer).Scenename, changer.T_LoadText.text));
        gm.PressBackMenu();
        Assert.Equal("MainMenu", SceneManager.Requested);
    }
}
