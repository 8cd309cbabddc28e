/*
 * LoadScene opens the scene named in SceneName unless that name is empty. DestroyThis removes this
 * object's parent, not just this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Small_Loader_Scripts : MonoBehaviour {

    public string SceneName;

    public void LoadScene()
    {
        if (SceneName != string.Empty)
        {
            SceneManager.LoadScene(SceneName);
        }
        
    }

    public void DestroyThis ()
    {
        Destroy(transform.parent.gameObject);
    }

}
