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
}
