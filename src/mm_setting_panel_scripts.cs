/*
 * Settings panel in the main menu. Start fills the localized labels and sets the controls from
 * PlayerPrefs, and each handler writes its choice straight back. Chat mute and bloom are stored as
 * 1 or 0, the language as Lang_wgr, and the two pairs of selectable markers as icstid and icmid.
 * Changing language saves Lang_wgr and then loads scene 0.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;



 
public class mm_setting_panel_scripts : MonoBehaviour
{

    public GameObject block_img;

    public Text t_bloom_off;

    public Text t_label_main_setting;
    public Text t_label_warcont_setting;
    public Text t_label_tgl_chat;
    public Text t_style_1;
    public Text t_stule_2;


    public Button btn_eng;
    public Button btn_rus;

    public GameObject[] icon_selecter_stk;
    public GameObject[] icon_selecter_mut;


    public Toggle tgl_mute_chat;
    public Toggle tgl_bloom;




    void Start()
    {
        t_bloom_off.text = mm_main_scripts.MainMenuClass.EventText[158].ToUpper();

        t_label_main_setting.text = mm_main_scripts.MainMenuClass.EventText[91].ToUpper();
        t_label_warcont_setting.text = mm_main_scripts.MainMenuClass.EventText[133].ToUpper();
        t_label_tgl_chat.text = mm_main_scripts.MainMenuClass.EventText[149].ToUpper();
        t_style_1.text = mm_main_scripts.MainMenuClass.EventText[132].ToUpper();
        t_stule_2.text = mm_main_scripts.MainMenuClass.EventText[151].ToUpper();


        // Toggles are only switched on here. Any value other than 1, including a missing key,
        // leaves the state set on the object.
        if (PlayerPrefs.GetInt("mutechat") == 1)
        {
            tgl_mute_chat.isOn = true;
        }

        if (PlayerPrefs.GetInt("arblmoff") == 1)
        {
            tgl_bloom.isOn = true;
        }

        // block_img stays visible unless check_fo_wchv passes.
        if (MainMethods_Scripts.check_fo_wchv())
        {
            block_img.SetActive(false);
        }


    // The button for the language in use is disabled. Prees_change_tgl_ru stores 0 and
    // Prees_change_tgl_eng stores 1; any other value leaves both buttons unchanged.
    switch (PlayerPrefs.GetInt("Lang_wgr"))
            {
                case 0: btn_eng.interactable = true;
                    btn_rus.interactable = false; break;
                case 1: btn_eng.interactable = false;
                    btn_rus.interactable = true; break;

            }



        icon_reloaded();
    }

    public void Press_mute()
    {
        if (tgl_mute_chat.isOn)
        {
            PlayerPrefs.SetInt("mutechat", 1);
        }
        else
        {
            PlayerPrefs.SetInt("mutechat", 0);
        }
    }

    public void Press_bloom()
    {
        if (tgl_bloom.isOn)
        {
            PlayerPrefs.SetInt("arblmoff", 1);
        }
        else
        {
            PlayerPrefs.SetInt("arblmoff", 0);
        }
    }

    public void Prees_change_tgl_eng()
    {
        PlayerPrefs.SetInt("Lang_wgr", 1);
        reload_game();
    }

    public void Prees_change_tgl_ru()
    {
        PlayerPrefs.SetInt("Lang_wgr", 0);
     
        reload_game();
    }

    private void reload_game()
    {
       
        // Loads the scene at build index 0, after the new Lang_wgr has been saved.
        SceneManager.LoadScene(0);
    }


    /// <summary>
    /// Ind must be 0 or 1. Both markers are hidden, then only the chosen one is shown, and the
    /// choice is saved for icon_reloaded.
    /// </summary>
    public void Press_StkIconChange(int Ind = 0)
    {
        PlayerPrefs.SetInt("icstid", Ind);

        icon_selecter_stk[0].SetActive(false);
        icon_selecter_stk[1].SetActive(false);

        icon_selecter_stk[Ind].SetActive(true);
    }

    public void Press_MutIconChange(int Ind = 0)
    {
        PlayerPrefs.SetInt("icmid", Ind);

        icon_selecter_mut[0].SetActive(false);
        icon_selecter_mut[1].SetActive(false);

        icon_selecter_mut[Ind].SetActive(true);
    }

    private void icon_reloaded()
    {
        // A missing key reads as 0, so the first marker of each pair is shown by default.
        int MutInd = PlayerPrefs.GetInt("icmid");
        int StkInd = PlayerPrefs.GetInt("icstid");



        icon_selecter_mut[0].SetActive(false);
        icon_selecter_mut[1].SetActive(false);

        icon_selecter_mut[MutInd].SetActive(true);

        icon_selecter_stk[0].SetActive(false);
        icon_selecter_stk[1].SetActive(false);

        icon_selecter_stk[StkInd].SetActive(true);
    }

    }
