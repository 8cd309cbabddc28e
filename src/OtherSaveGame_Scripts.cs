/*
 * A save-slot button: pressing it stores its group id in the main menu panel, shows that group's
 * name uppercased as the load panel title, and reveals the load button.
 */
using UnityEngine.UI;
using UnityEngine;


public class OtherSaveGame_Scripts : MonoBehaviour
{
    public int IdGpThisSave;

    public GameObject MainPanel;

    public Text t_nameGroups;
    public Image ic_group;

    public void Prss_LoadThisSave ()
    {
        MainPanel.GetComponent<mm_main_scripts>().IdGpToLoad = IdGpThisSave;
        MainPanel.GetComponent<mm_main_scripts>().PanelPlay.GetComponent<mm_playpanel_scripts>().t_ls_title.text = MainPanel.GetComponent<mm_main_scripts>().AllGroupsarray[IdGpThisSave].NameGroup.ToUpper();
        MainPanel.GetComponent<mm_main_scripts>().Btn_load_SF.SetActive(true);

    }
}
