/*
 * Backs one squad row in the PDA panel: pressing it moves the camera onto the squad, or reports
 * with a message panel when the squad object is gone.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;   //Подключаем работу со списками

public class PDA_Squade_Scripts : MonoBehaviour {
public Image I_Icon_Squade;
public Text T_Name_Squade;
public Text t_class_squade;
public Text t_sost_squade;
public GameObject ThisSquadePfb;
public GameObject MainPanelPDA;


  public void ShowButton (){
    if (ThisSquadePfb != null)
    {
     // The camera follows the squad's transform, then the PDA panel is closed through
     // WarPanel_Scripts.
     Camera.main.GetComponent<CameraScroller>().ObjectLook = ThisSquadePfb.transform;   
     Camera.main.GetComponent<CameraScroller>().Follow = true;
     MainPanelPDA.GetComponent<WarPanel_Scripts>().Press_Close();
    }else{
    // The prefab and texts come through the MS reference on the panel's WarPanel_Scripts, with the
    // texts taken from Event_Text entries 53 and 83.
    GameObject Panel = Instantiate(MainPanelPDA.GetComponent<WarPanel_Scripts>().MS.GetComponent<Main_Scripts>().Prefab_Panl_Message, gameObject.transform.position, Quaternion.identity) as GameObject;
    Panel.GetComponent<PanelMessage_Scripts>().Tx_TitleMes.text = ""+MainPanelPDA.GetComponent<WarPanel_Scripts>().MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
    Panel.GetComponent<PanelMessage_Scripts>().Tx_DescrMes.text = ""+MainPanelPDA.GetComponent<WarPanel_Scripts>().MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[83];
    }
  }

}
