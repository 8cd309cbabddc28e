/*
 * Loads the scene numbered IdSceneLoad at most once per instance, or replaces this panel with a
 * new copy of the Afterloader prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class SceneReloader_Scripts : MonoBehaviour
{
    public int IdSceneLoad = 999;

    private bool ldscpt = false;

    public GameObject Afterloader;

    public void LoadScene()
    {
        if (!ldscpt)
        {
            // The flag is set first, so repeated calls do nothing.
            ldscpt = true;
            SceneManager.LoadScene(IdSceneLoad);
        }
        
    }

    public void change_loading()
    {
        GameObject after_pref = Instantiate(Afterloader);
        destroy_panel();
    }

    public void destroy_panel()
    {
        Destroy(gameObject);
    }
}
