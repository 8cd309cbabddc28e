/*
 * Lets a mission entry pick its location as the current target, highlighting the entry and showing
 * the mission marker there.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;   //Подключаем работу со списками


public class PDA_Mission_Scripts : MonoBehaviour {

public GameObject Mylocal;



  public void Press_MisText(){
   if (Mylocal != null){
        // GameObject.Find only returns an active object, so this turns off the previous highlight
        // before this entry's own Sel child is shown, leaving one entry selected.
        GameObject Sel = GameObject.Find("Sel");
        if (Sel != null) {
                Sel.SetActive(false);
        }
        transform.FindChild("Sel").gameObject.SetActive(true);
        GameObject MS = GameObject.Find("MS") as GameObject;
        MS.GetComponent<Main_Scripts>().TargetLocal = Mylocal.gameObject;
        MS.GetComponent<Main_Scripts>().t_Mis_Global_text.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[41] + Mylocal.GetComponent<Local_Scripts>().NameLocal;
        MS.GetComponent<Main_Scripts>().MisChecker.transform.position = MS.GetComponent<Main_Scripts>().TargetLocal.transform.position;
        MS.GetComponent<Main_Scripts>().MisChecker.SetActive(true);
   }
  }
}
