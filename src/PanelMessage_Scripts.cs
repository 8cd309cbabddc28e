/*
 * Runs a pop-up message panel. On Start it plays a mission or tip sound unless silenced, aligns
 * the icon with a bottom marker and can show a store button. Closing it can chain a second panel.
 * Without an MS object in the scene, it only sets the button label from the saved language.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMessage_Scripts : MonoBehaviour {
    GameObject MS;

public Image Icon;
public Text  Tx_TitleMes;
public Text  Tx_DescrMes;
public bool TwinMessage;
public string Twin_descr;
public string Twin_title;
public AudioClip sound_Mis;
public AudioClip sound_tips;
public bool Mis;

public bool Silence;
public bool GoldShow;
public GameObject GoldGetButton;

    /// <summary>
    /// Opens the app's store page through Application.OpenURL.
    /// </summary>
    public void GoToPlayMarket (){
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.RenviTec.WarContent");
    }
	void Start () {
        MS = GameObject.Find("MS");
        if (MS) {
            if (!Silence)
            {
                if (Mis)
                {
                    MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot(sound_Mis);
                }
                else {
                    MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot(sound_tips);
                }
            }
            if (Icon) {
                // Keeps the icon's x and takes only the y of PositionMessageBottom.
                Icon.transform.position = new Vector2(Icon.transform.position.x, MS.GetComponent<Main_Scripts>().PositionMessageBottom.transform.position.y);
            }
            if (GoldShow)
            {
                GoldGetButton.SetActive(true);
                GoldGetButton.GetComponent<Text>().text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[196];
            }
        }
        else
        {
            if (GoldShow)
            {
                GoldGetButton.SetActive(true);
                // Any language value other than "Rus", including none, gets the English label.
                if (PlayerPrefs.GetString("W3_Language") == "Rus")
                {
                    GoldGetButton.GetComponent<Text>().text = "Открыть в Google Play";
                }
                else
                {
                    GoldGetButton.GetComponent<Text>().text = "Open in Google Play";
                }
            }

        }
	}

    public void Press_CloseMesage(){
            // Destroy takes effect at the end of the frame, so the code below still runs. The
            // chained panel gets Mis set before its Start runs, so it plays sound_Mis, and it
            // depends on MS having been found in this panel's Start.
            Destroy(gameObject);
            if (TwinMessage){
    GameObject Panel =  Instantiate (MS.GetComponent<Main_Scripts>().Prefab_Bot_Message.gameObject);
    Panel.GetComponent<PanelMessage_Scripts>().Mis = true;
    Panel.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = Twin_title;
    Panel.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = Twin_descr;
            }
    }
}
