/*
 * Shows the guide panel that moves the player's squads to another location, and carries out the
 * move. GP_Trooper_Main_Scripts fills NameLocalgo and the GOSquadeTroops slots, then calls
 * Refresh. Refresh draws one dot per occupied slot and enables one button per non-empty name.
 * Pressing button N (Press_0, Press_1 or Press_2) detaches and retags each squad in the slots,
 * stores NameLocalgo[N] in the save object and saves. DDestroySquade then hands the scene name
 * "Game" to SCM and marks those squads to survive the load.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_TrooperPanelMain_Scripts : MonoBehaviour
{
	public Button[] ButtonLocal;
	public Text[] ButtonLocalNameGo;
	public Text t_mes_trooperfirst;
	/// <summary>
	/// Destination names, indexed in step with ButtonLocal and ButtonLocalNameGo; an empty string
	/// marks a slot with no destination.
	/// </summary>
	public string[] NameLocalgo;
	private GameObject MS;
	private GameObject MGC;
	public GameObject Saveloadprefab;
	/// <summary>
	/// Squads standing at the guide, kept by GP_Trooper_Main_Scripts: a squad fills the first null
	/// slot on entering and its slot is nulled on leaving, so occupied slots need not be
	/// contiguous.
	/// </summary>
	public GameObject[] GOSquadeTroops = new GameObject[18];

	/// <summary>
	/// One marker per slot of GOSquadeTroops; Refresh indexes both arrays with the same i, so there
	/// must be at least as many dots as squad slots.
	/// </summary>
	public GameObject[] SquadeDot = new GameObject[18];
	public void Refresh ()
	{
		// Hide every dot first, so a slot emptied since the last refresh no longer shows a stale
		// squad name.
		for (int i = 0; i < SquadeDot.Length; i++) {
			SquadeDot[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < GOSquadeTroops.Length; i++) {
			if (GOSquadeTroops[i] != null) {
				SquadeDot[i].gameObject.SetActive(true);
				SquadeDot[i].transform.FindChild("NS").gameObject.GetComponent<Text>().text = ""+GOSquadeTroops[i].GetComponent<GP_Squade_Scripts>().NameSquade;
			}
		}
		for (int i = 0; i < NameLocalgo.Length; i++) {
			// Empty names switch the button off and clear its label, so one enabled by an earlier
			// guide does not stay interactable.
			if (NameLocalgo[i] != string.Empty) {
				ButtonLocal[i].interactable = true;
				ButtonLocalNameGo[i].text = ""+NameLocalgo[i];
			} else {
				ButtonLocal[i].interactable = false;
				ButtonLocalNameGo[i].text = "";
			}
		}
		t_mes_trooperfirst.text = "Привет! Я проводник, могу отвести ваши отряды на соседние локации. " + NameLocalgo[0] + ", " + NameLocalgo [1] + ", " + NameLocalgo [2] + ". " +
			"Тащи сюда своих бойцов.. Как будешь готов - выходим..";
	}

	public void Press_0()
	{

		for (int i = 0; i < GOSquadeTroops.Length; i++) {
			if (GOSquadeTroops[i] != null) {
				// Unparenting is needed before DontDestroyOnLoad in DDestroySquade, which only
				// keeps root objects; the tag and TargetNextLocal are set on each squad before the
				// scene changes.
				GOSquadeTroops [i].tag = "DDestroy";
				GOSquadeTroops [i].gameObject.transform.SetParent (null);
				GOSquadeTroops [i].GetComponent<GP_Squade_Scripts> ().TargetNextLocal = "Переход";
			}		
		}
		// The destination is written to the save object before Save_Game so the save records it;
		// Press_1 and Press_2 differ only in taking index 1 or 2.
		Saveloadprefab.GetComponent <GP_SaveLoad_scripts>().trooperlocal = NameLocalgo[0];
		Saveloadprefab.GetComponent <GP_SaveLoad_scripts>().Save_Game();
		DDestroySquade();
		
	}
	public void Press_1()
	{
		

		for (int i = 0; i < GOSquadeTroops.Length; i++) {
			if (GOSquadeTroops[i] != null) {
				GOSquadeTroops [i].tag = "DDestroy";
				GOSquadeTroops [i].gameObject.transform.SetParent (null);
				GOSquadeTroops [i].GetComponent<GP_Squade_Scripts> ().TargetNextLocal = "Переход";
			}		
		}
		Saveloadprefab.GetComponent <GP_SaveLoad_scripts>().trooperlocal = NameLocalgo[1];
		Saveloadprefab.GetComponent <GP_SaveLoad_scripts>().Save_Game();
		DDestroySquade();
		
	}
	public void Press_2()
	{

		for (int i = 0; i < GOSquadeTroops.Length; i++) {
			if (GOSquadeTroops[i] != null) {
				GOSquadeTroops [i].tag = "DDestroy";
				GOSquadeTroops [i].gameObject.transform.SetParent (null);
				GOSquadeTroops [i].GetComponent<GP_Squade_Scripts> ().TargetNextLocal = "Переход";
			}		
		}
		Saveloadprefab.GetComponent <GP_SaveLoad_scripts>().trooperlocal = NameLocalgo[2];
		Saveloadprefab.GetComponent <GP_SaveLoad_scripts>().Save_Game();
		DDestroySquade();
		
	}
	/// <summary>
	/// Sets the scene name "Game" on SCM's Small_Loader_Scripts and the GoNext bool on its
	/// Animator, then checks slots 0 through 17 one by one and passes each non-null squad to
	/// DontDestroyOnLoad.
	/// </summary>
	private void DDestroySquade()
	{
		GameObject SCM = GameObject.Find ("SCM");
		SCM.GetComponent<Small_Loader_Scripts> ().SceneName = "Game";
		SCM.GetComponent<Animator> ().SetBool ("GoNext", true);
		if (GOSquadeTroops [0] != null) {
			DontDestroyOnLoad (GOSquadeTroops [0].gameObject);
		}
		if (GOSquadeTroops [1] != null) {
			DontDestroyOnLoad (GOSquadeTroops [1].gameObject);
		}
		if (GOSquadeTroops [2] != null) {
			DontDestroyOnLoad (GOSquadeTroops [2].gameObject);
		}
		if (GOSquadeTroops [3] != null) {
			DontDestroyOnLoad (GOSquadeTroops [3].gameObject);
		}
		if (GOSquadeTroops [4] != null) {
			DontDestroyOnLoad (GOSquadeTroops [4].gameObject);
		}
		if (GOSquadeTroops [5] != null) {
			DontDestroyOnLoad (GOSquadeTroops [5].gameObject);
		}
		if (GOSquadeTroops [6] != null) {
			DontDestroyOnLoad (GOSquadeTroops [6].gameObject);
		}
		if (GOSquadeTroops [7] != null) {
			DontDestroyOnLoad (GOSquadeTroops [7].gameObject);
		}
		if (GOSquadeTroops [8] != null) {
			DontDestroyOnLoad (GOSquadeTroops [8].gameObject);
		}
		if (GOSquadeTroops [9] != null) {
			DontDestroyOnLoad (GOSquadeTroops [9].gameObject);
		}
		if (GOSquadeTroops [10] != null) {
			DontDestroyOnLoad (GOSquadeTroops [10].gameObject);
		}
		if (GOSquadeTroops [11] != null) {
			DontDestroyOnLoad (GOSquadeTroops [11].gameObject);
		}
		if (GOSquadeTroops [12] != null) {
			DontDestroyOnLoad (GOSquadeTroops [12].gameObject);
		}
		if (GOSquadeTroops [13] != null) {
			DontDestroyOnLoad (GOSquadeTroops [13].gameObject);
		}
		if (GOSquadeTroops [14] != null) {
			DontDestroyOnLoad (GOSquadeTroops [14].gameObject);
		}
		if (GOSquadeTroops [15] != null) {
			DontDestroyOnLoad (GOSquadeTroops [15].gameObject);
		}
		if (GOSquadeTroops [16] != null) {
			DontDestroyOnLoad (GOSquadeTroops [16].gameObject);
		}
		if (GOSquadeTroops [17] != null) {
			DontDestroyOnLoad (GOSquadeTroops [17].gameObject);
		}
	}
}
