using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, as a fresh start of the game.
public abstract class Scene
{
    protected Scene() { Frames.Reset(); }

    protected static Component Add(GameObject go, Type type) { return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null); }

    // An inactive object with the script, so the test sets what the scene would set before Awake runs.
    protected static T Build<T>(string name, params Type[] with) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (var type in with) Add(go, type);
        return go.AddComponent<T>();
    }

    protected static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    // The UI that the scene gives a script: each empty text, image, button, slider, toggle, dropdown, input and audio
    // source field gets an object of its own under the script (a button shows a text), and so does each GameObject
    // or RectTransform field named.
    protected static T Fill<T>(T script, params string[] objects) where T : Component
    {
        foreach (var f in script.GetType().GetFields().Where(f => !(f.GetValue(script) is UnityEngine.Object o && o)))
        {
            var t = f.FieldType;
            bool ui = typeof(Graphic).IsAssignableFrom(t) || typeof(Selectable).IsAssignableFrom(t) || t == typeof(AudioSource);
            if (!ui && !((t == typeof(GameObject) || t == typeof(RectTransform)) && objects.Contains(f.Name))) continue;
            var go = new GameObject(f.Name);
            go.transform.SetParent(script.transform);
            var value = ui ? Add(go, t) : t == typeof(GameObject) ? go : (object)go.transform;
            if (value is Selectable button) button.targetGraphic = go.AddComponent<Text>();
            f.SetValue(script, value);
        }
        return script;
    }

    // The campaign's save, as the new game or the last save wrote it.
    protected static void WriteSave(SaveClasses save)
    {
        using (var file = File.Create(Application.persistentDataPath + "/SysfileWarGroups3.dg"))
            new BinaryFormatter().Serialize(file, new List<SaveClasses> { save });
    }

    // The campaign's save loader, inactive, with the squad cards and the training panel that its load fills.
    protected static SaveLoadGame_Scr SaveLoader(params GameObject[] groups)
    {
        var slv = Fill(Build<SaveLoadGame_Scr>("SaveLoader"));
        slv.tag = "SaveLoadObject";
        slv.Group_Class = groups;
        slv.Warrior_SquadeAll = Enumerable.Range(0, 7).Select(i => Build<SquadeUnitInfoScripts>("Card_" + i, typeof(Image)).gameObject).ToArray();
        slv.creatorSquade = Build<CreaterSquade_Scr>("Creator").gameObject;
        return slv;
    }

    protected static AudioClip[] Clips(int n = 1) { return Enumerable.Range(0, n).Select(i => new AudioClip()).ToArray(); }

    // A text that ships under src/Resources/, as the scene's TextAsset holds it.
    protected static TextAsset Res(string file)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "Resources", file))) dir = dir.Parent;
        return new TextAsset(File.ReadAllText(Path.Combine(dir.FullName, "src", "Resources", file)));
    }
}
