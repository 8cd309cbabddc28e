using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, as a fresh start of the game.
public abstract class Scene
{
    protected Scene() { Frames.Reset(); }

    // An inactive object with the script, so the test sets what the scene would set before Awake runs.
    protected static T Build<T>(string name, params Type[] with) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (var type in with) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
        return go.AddComponent<T>();
    }

    protected static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}
