/*
 * Icon button on a selection panel that writes the clicked icon back to the waiting profile panel.
 * IconClass 0 puts sprite Idicon on the warrior slot named by WarriorIdWaitIcon and records the
 * id. IconClass 1 sets the group icon through SetNewIconGroup.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class mm_icon_scr : MonoBehaviour, IPointerClickHandler
{

    public GameObject MainPanel;
    public int Idicon;
    public int IconClass;

    public void OnPointerClick(PointerEventData eventData)
    {

        if (IconClass == 0)
        {
            int Idwr = MainPanel.GetComponent<Panel_Select_Icons>().GameObjectPanelWait.GetComponent<mm_profile_my_groups_scripts>().WarriorIdWaitIcon;
        
        MainPanel.GetComponent<Panel_Select_Icons>().GameObjectPanelWait.GetComponent<mm_profile_my_groups_scripts>().WarriorIcons[Idwr].sprite = MainPanel.GetComponent<Panel_Select_Icons>().ArrayIconsWarrior[Idicon];
        MainPanel.GetComponent<Panel_Select_Icons>().GameObjectPanelWait.GetComponent<mm_profile_my_groups_scripts>().WarriorIconIds[Idwr] = Idicon;
        }
        if (IconClass == 1)
        {
            MainPanel.GetComponent<Panel_Select_Icons>().GameObjectPanelWait.GetComponent<mm_profile_my_groups_scripts>().SetNewIconGroup(Idicon, MainPanel.GetComponent<Panel_Select_Icons>().ArrayIconGroups[Idicon]);
           
        }

        // The selection panel is destroyed after every click, including clicks on IconClass values
        // other than 0 and 1, which change nothing.
        Destroy(MainPanel);
    }

    

}
