/*
 * Group selection entry: Start shows the continue button only when the save file built from
 * NameGroup exists under persistentDataPath. Each button sets the scene name on the "SCM" loader
 * and raises the "GoNext" animator flag that starts the transition.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class GP_GroupsMenu_Groups : MonoBehaviour {

	public string NameGroup;
	public Button Button_Cont;
	public Button No_Cont;

	string path;

	GameObject SCM; 

	// Use this for initialization
	void Start () {
		SCM = GameObject.Find ("SCM");
		path = "/WG241_" + NameGroup+".gd";
		if (File.Exists (Application.persistentDataPath+path)) {
			Button_Cont.gameObject.SetActive (true);
			No_Cont.gameObject.SetActive (false);
		} else {
			Button_Cont.gameObject.SetActive (false);
			No_Cont.gameObject.SetActive (true);
		}
	}

	public void PressCont(){
		// The chosen group is stored in PlayerPrefs under "Group" before the "Continue" scene
		// loads.
		PlayerPrefs.SetString ("Group", NameGroup);
		SCM.GetComponent<Small_Loader_Scripts> ().SceneName = "Continue";
		SCM.GetComponent<Animator> ().SetBool ("GoNext", true);
	}

	public void Press_back(){
		SCM.GetComponent<Small_Loader_Scripts> ().SceneName = "MainMenu";
		SCM.GetComponent<Animator> ().SetBool ("GoNext", true);
	}
	public void PressdeleteAll(){
		SCM.GetComponent<Small_Loader_Scripts> ().SceneName = "MainMenu";
		SCM.GetComponent<Animator> ().SetBool ("GoNext", true);
		// Clears every PlayerPrefs key; the save files checked in Start are left on disk.
		PlayerPrefs.DeleteAll ();
	}
}
