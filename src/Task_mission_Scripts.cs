/*
 * Holds one generated mission offer: its texts, icon, type, item index, count and reward, all
 * filled by Task_Panel_Scripts.Createmission. A click marks this row as the panel's SelectMission,
 * writes the confirmation text and opens PanelSureGet.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Task_mission_Scripts : MonoBehaviour, IPointerClickHandler {
    public Text t_Name_Mis, t_Award_mis;
    public GameObject MainParent;
    public Image Ic_IconMiss;
    public int MissioClass;
    public int Item_Index,Item_kol,RewardBaks;



    public void OnPointerClick(PointerEventData eventData)
    {
		MainParent.GetComponent<Task_Panel_Scripts> ().SelectMission = gameObject;
		MainParent.GetComponent<Task_Panel_Scripts>().T_Descr_accept.text = MainParent.GetComponent<Task_Panel_Scripts>().SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[229] +  t_Name_Mis.text;
        MainParent.GetComponent<Task_Panel_Scripts>().PanelSureGet.SetActive(true);


	}

}
