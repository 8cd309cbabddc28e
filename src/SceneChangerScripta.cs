/*
 * Loads the scene named in Scenename on request, and end destroys this component's own GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneChangerScripta : MonoBehaviour {

    public string Scenename;
    public Image I_Load_Mapicon;
    public Text T_LoadText;

    public void end()
    {
        Destroy(gameObject);
    }

    public void LoadScene()
    {
        SceneManager.LoadScene(Scenename);
    }

}
