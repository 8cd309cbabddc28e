/*
 * Runs the first-launch language choice and then the loading screen. Awake checks for a stored
 * W3_Language, the selection buttons store Rus or Eng and set Animator flags, and LoadMenu
 * switches to the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScenMain : MonoBehaviour {

    public Text T_Sel_Eng;
    public Text T_Sel_Rus;

    public Text T_NextButton;

    public Text T_LoadText;
    

    /// <summary>
    /// Other scripts show Russian only when the stored value is exactly Rus, and English for
    /// anything else.
    /// </summary>
    public void But_Sel_Rus()
    {
        PlayerPrefs.SetString("W3_Language", "Rus");
        T_NextButton.text = "Далее \n" + T_Sel_Rus.text;
        T_LoadText.text = "Загрузка";
        gameObject.GetComponent<Animator>().SetBool("Select", true);
    }

    public void But_Sel_Eng()
    {
        PlayerPrefs.SetString("W3_Language", "Eng");
        T_LoadText.text = "Loading";
        T_NextButton.text = "Next \n" + T_Sel_Eng.text;
        gameObject.GetComponent<Animator>().SetBool("Select", true);
    }

    public void LoadMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }


    public void But_Next()
    {
        gameObject.GetComponent<Animator>().SetBool("Next", true);
    }

    void Awake()
    {
        // With a stored language, the selection step is skipped by clearing First and the loading
        // text is localized at once. Without one, every saved preference is wiped before the
        // first-run flow starts.
        if (PlayerPrefs.HasKey("W3_Language"))
        {
            gameObject.GetComponent<Animator>().SetBool("First", false);
            gameObject.GetComponent<Animator>().SetBool("Go", true);
            if (PlayerPrefs.GetString("W3_Language") == "Rus")
            {
                T_LoadText.text = "Загрузка";
            }
            else
            {
                T_LoadText.text = "Loading";
            }
        }
        else
        {
            PlayerPrefs.DeleteAll(); //удаляем все остатки прошлых лет!!!

            gameObject.GetComponent<Animator>().SetBool("First", true);
            gameObject.GetComponent<Animator>().SetBool("Go", true);
        }
    }
}
