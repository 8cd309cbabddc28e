/*
 * When pressed, opens the info panel for ThisGroupClassScr unless its name matches the player's
 * own group name.
 */
using UnityEngine;

public class GP_Relative_Group_Scripts : MonoBehaviour
{
    public GameObject ThisGroupClassScr;
    public GameObject InfoGroupPanel;
    private GameObject MS;

	void Start () 
    {
        MS = GameObject.Find("MS");
        Refresh();
	}

    public void Refresh()
    {
        MS = GameObject.Find("MS");
    }

    public void PressToGroup()
    {
        if (ThisGroupClassScr.name != MS.GetComponent<Main_Scripts>().text_NameGroupThis)
        {
            InfoGroupPanel.SetActive(true);
            // TGK is set before Refresh_Panel so the panel reads the chosen group.
            InfoGroupPanel.GetComponent<GP_Info_GroupsPanel_Scripts>().TGK = ThisGroupClassScr;
            InfoGroupPanel.GetComponent<GP_Info_GroupsPanel_Scripts>().Refresh_Panel();
        }
    }
}
