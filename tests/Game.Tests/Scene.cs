using System;
using System.IO;
using System.Linq;
using UnityEngine;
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

    protected static AudioClip[] Clips(int n = 1) { return Enumerable.Range(0, n).Select(i => new AudioClip()).ToArray(); }

    // A text that ships under src/Resources/, as the scene's TextAsset holds it.
    protected static TextAsset Res(string file)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "Resources", file))) dir = dir.Parent;
        return new TextAsset(File.ReadAllText(Path.Combine(dir.FullName, "src", "Resources", file)));
    }
}
