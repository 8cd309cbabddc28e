/*
 * Added to each survival monster so that its destruction, for any reason including scene unload,
 * reports back to the Survive_Scripts object that spawned it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class surviveMonster_Scripts : MonoBehaviour {
    public GameObject MainsurOnject;

    void OnDestroy()
    {
        if (MainsurOnject)
        {
            MainsurOnject.GetComponent<Survive_Scripts>().Check_Wave_Complete();
        }
    }
}
