/*
 * Runs the confirmation dialog for moving to another map. Reset pauses the game and fills the
 * labels from the save loader's text tables; it also caches MS and creatorSquade, which Press_GO
 * relies on, so Reset must be called first. Press_GO resumes time, cancels any squad being created
 * and makes the arrow's collected squads persist across the scene load. It then saves the game,
 * writes the target map to PlayerPrefs and spawns a persistent scene changer that loads "Game".
 * Press_X resumes time and closes the dialog.
 */
using UnityEngine;

using System.Xml.Serialization;

using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class LocalChangerManager : MonoBehaviour {

	public Text t_GoToText;
	public Text t_Descr;
	
	public Text t_go_but;
	public Text t_can_but;
	
	
	public int MapIndexNext;
	public int MapIndexPreview;
	public GameObject MyLocArrow;
	public GameObject PrefabChangerMap;
	
	GameObject MS;
	GameObject creatorSquade;
	public Sprite[] AllmapSpriteprewiew;

	public LocalChangerManager()
	{
		
		
		
	}



	public void Reset()
	{
		// Setting timeScale to 0 freezes time-scaled gameplay while the dialog is open; both
		// Press_GO and Press_X set it back to 1.
		Time.timeScale = 0;
		MS = GameObject.Find ("MS");
		t_go_but.text= MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[127];
		t_can_but.text= MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[5];
		
		creatorSquade= MS.GetComponent<Main_Scripts>().CreatorPanel; 
		// MapIndexNext indexes Name_Maps directly, so it must be a valid index into that array.
		t_GoToText.text= MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Name_Maps[MapIndexNext];
		t_Descr.text= MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[42];
		// The extra text is shown only when a squad is being created, the case in which Press_GO
		// cancels that creation.
		if (creatorSquade.GetComponent<CreaterSquade_Scr>().Created==true)
			t_Descr.text+= " "+ MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[73];

		
	}
	public void Press_GO()
	{

		// Stores the index of the map being left, read from MapIndex, not the target MapIndexNext.
		PlayerPrefs.SetInt("IUseTroop",MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().MapIndex);

		Time.timeScale = 1;
		
		
		if (creatorSquade.GetComponent<CreaterSquade_Scr>().Created==true)
		{
			// The cancel steps run from 4 down to 0, then Press_Cancel_Now.
			creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_4();
			creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_3();
			creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_2();
			creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_1();
			creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_0();
			creatorSquade.GetComponent<CreaterSquade_Scr>().Press_Cancel_Now();
		}
		
		MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().SGC=true;
		
		
		for(int i=0;i<MyLocArrow.GetComponent<LocalChangerArrowScripts>().ArraySquadeDD.Length;i++)
		{
			
			if(MyLocArrow.GetComponent<LocalChangerArrowScripts>().ArraySquadeDD[i]!=null)
			{
				// After being retagged, these squads no longer match the "Squade" tag tested by
				// the arrow's trigger callbacks.
				MyLocArrow.GetComponent<LocalChangerArrowScripts>().ArraySquadeDD[i].tag="SquadeDD";
				MyLocArrow.GetComponent<LocalChangerArrowScripts>().ArraySquadeDD[i].GetComponent<CircleCollider2D>().enabled=false;
				// The squad's SquadeMain object is detached to the scene root because
				// DontDestroyOnLoad only applies to root objects.
				GameObject Tr=MyLocArrow.GetComponent<LocalChangerArrowScripts>().ArraySquadeDD[i].gameObject.GetComponent<Squade_Warrior>().SquadeMain.gameObject;
				Tr.transform.SetParent(null);
				DontDestroyOnLoad(Tr.gameObject);
			}
			
		}
		// The save happens after the squads are marked and before any scene change.
		MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().SaveGame();
		
		GameObject CM =  Instantiate (PrefabChangerMap) as GameObject;
		
		
		// Writes the target map's prefab name and index to PlayerPrefs, where the next scene can
		// read them.
		PlayerPrefs.SetString("W3_Map",  MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Prb_Maps[MapIndexNext].name);
		PlayerPrefs.SetInt("W3_MapIndex",  MapIndexNext);
		
		
		
		// Keeps the changer alive across the load; it gets the scene name "Game" and the target
		// map's icon and name.
		DontDestroyOnLoad(CM.gameObject);
		CM.GetComponent<SceneChangerScripta>().Scenename="Game";
		CM.GetComponent<SceneChangerScripta>().I_Load_Mapicon.sprite= AllmapSpriteprewiew[MapIndexNext];
		CM.GetComponent<SceneChangerScripta>().T_LoadText.text=  MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Name_Maps[MapIndexNext];

	}
	public void Press_X()
	{
		Time.timeScale = 1;
		Destroy(gameObject);
	}
}
