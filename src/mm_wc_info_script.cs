/*
 * Fills the four labels of an offer panel from the main menu's EventText. Each button destroys the
 * panel. Declining also stores PlayerPrefs "noshowwcads" = 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class mm_wc_info_script : MonoBehaviour {
    public Text t_btn_openwc;
    public Text t_btn_no_ty;
    public Text t_lb_panel;
    public Text t_lb_description;

    // Use this for initialization
    void Start () {
        t_btn_openwc.text = mm_main_scripts.MainMenuClass.EventText[95].ToUpper();
        t_btn_no_ty.text = mm_main_scripts.MainMenuClass.EventText[164].ToUpper();
        t_lb_panel.text = mm_main_scripts.MainMenuClass.EventText[165].ToUpper();
        t_lb_description.text = mm_main_scripts.MainMenuClass.EventText[166].ToUpper();
    }

    public void press_no_ty () {
        PlayerPrefs.SetInt("noshowwcads", 1);
        destroy_panel();
    }

    public void press_open_wc()
    {
        // Shows the shop contents before this panel is removed.
        mm_main_scripts.MainMenuClass.show_shop_contet();
        Destroy(gameObject);
    }

    public void destroy_panel()
    {
        Destroy(gameObject);
    }
}
