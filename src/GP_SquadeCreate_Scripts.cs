/*
 * Turns the units placed in the vacant slots into a new squad of the player's group. PressCreate
 * checks the group's squad limit and base, spawns the squad prefab at the base, copies each filled
 * slot into the matching warrior, empties the slots and sends the squad to a random marker near
 * the base. RfreshName fills the name field with a random name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_SquadeCreate_Scripts : MonoBehaviour {

	public GameObject PanelCreateSquade;
	public GameObject PanelOption;
	public GameObject SquadePrefab;
	public GameObject MesNoBase;

	private GameObject MS;
	private GameObject MGC;
	/// <summary>
	/// Three fixed name words that RfreshName draws from.
	/// </summary>
	private string[] NameSquadeText = new string[3];

	public InputField NameFieldSquad;
	public GameObject SaveloadObject;
	/// <summary>
	/// Slot e feeds warrior e of the new squad, so the squad prefab needs at least as many warriors
	/// as there are slots.
	/// </summary>
	public GameObject[] VacantPanel= new GameObject[5];

	// Use this for initialization
	void Awake () {


		NameSquadeText [0] = "Альфа";
		NameSquadeText [1] = "Дельта";
		NameSquadeText [2] = "Бета";
		
		MS = GameObject.Find ("MS");
		// The player's group object is looked up by the name Main_Scripts holds, so that name must
		// be set before this panel wakes.
		MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);
		
	}

	public void RfreshName(){
		// Integer Random.Range excludes its upper bound, so both numbers fall in 1 to 98; drawing
		// the second word, 42 and 7 gives that word followed by " 42KA-7".
		NameFieldSquad.text = string.Empty + NameSquadeText [Random.Range (0, NameSquadeText.Length)] + " " + Random.Range (1, 99) + "KA-" + Random.Range (1, 99);
	}

	public void PressCreate(){

		// A squad is only made while SquadeOnMap is below SquadeLimit; the squad's own OnDestroy
		// lowers SquadeOnMap again.
		if (MGC.GetComponent<GP_Group_Scripts> ().SquadeOnMap < MGC.GetComponent<GP_Group_Scripts> ().SquadeLimit) {

			if(MGC.GetComponent<GP_Group_Scripts> ().Base != null){


				bool StatSquade = true;
				
				// Looks for any filled slot; setting e past the length ends the loop at the first
				// hit, and StatSquade false then means at least one unit is present.
				for (int e = 0; e < VacantPanel.Length; e++) {
					
					
					if (VacantPanel [e].GetComponent<GP_Vacant_Scripts> ().MyUnit != null) {
						
						
						StatSquade = false;
						e = 100;
						
					}


				}

				if (!StatSquade) {

				MGC.GetComponent<GP_Group_Scripts> ().SquadeOnMap++;

				MGC.GetComponent<GP_Group_Scripts>().ReadySay();

				var NewSquade = Instantiate (SquadePrefab, MGC.GetComponent<GP_Group_Scripts> ().Base.transform.position, Quaternion.identity)as GameObject;  
												NewSquade.name = "Squade_" + MS.GetComponent<Main_Scripts> ().text_NameGroupThis; 
				NewSquade.transform.SetParent (GameObject.Find ("NpcContainer").transform);
			

				NewSquade.transform.localScale = new Vector3(1f,1f,1f);

				NewSquade.GetComponent<GP_Squade_Scripts> ().NameGroup = MS.GetComponent<Main_Scripts> ().text_NameGroupThis;

				// Stats start at zero and are rebuilt from the active warriors by ResetStat inside
				// the loop below.
				NewSquade.GetComponent<GP_Squade_Scripts> ().Attack = 0;
				NewSquade.GetComponent<GP_Squade_Scripts> ().Health = 0;
				NewSquade.GetComponent<GP_Squade_Scripts> ().HealthOld = 0;
				NewSquade.GetComponent<GP_Squade_Scripts> ().MoveSpeed = 0.13f;

				NewSquade.GetComponent<GP_Squade_Scripts> ().NameSquade = NameFieldSquad.text;

				NewSquade.GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Frend;


				// ADD WARRIOR В ОТРЯД С ВИДОВ ОРУЖИЙ!//
					
				for (int e = 0; e < VacantPanel.Length; e++) {


					if (VacantPanel [e].GetComponent<GP_Vacant_Scripts> ().MyUnit != null) {


						NewSquade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [e].SetActive (true);

						NewSquade.GetComponent<GP_Squade_Scripts> ().WarriorSquade[e].GetComponent<GP_Warrior_Scripts>().MyWeaponIndex = VacantPanel[e].GetComponent<GP_Vacant_Scripts>().MyUnit.GetComponent<GP_Unit_Class_Scripts>().MyPrefabWeapon.GetComponent<GP_Weapon_Scripts>().Index_Weapon;
						NewSquade.GetComponent<GP_Squade_Scripts> ().WarriorSquade[e].GetComponent<GP_Warrior_Scripts>().MyUniIndex = VacantPanel[e].GetComponent<GP_Vacant_Scripts>().MyUnit.GetComponent<GP_Unit_Class_Scripts>().Index_Class;
						// Start is called directly after both indices are set so the warrior
						// rebuilds itself from them before ResetStat sums its values.
						NewSquade.GetComponent<GP_Squade_Scripts> ().WarriorSquade[e].GetComponent<GP_Warrior_Scripts>().Start ();

						NewSquade.GetComponent<GP_Squade_Scripts> ().ResetStat ();

						// Emptying the slot and restoring its blank sprite readies the panel for
						// the next squad.
						VacantPanel[e].GetComponent<GP_Vacant_Scripts>().MyUnit = null;
						VacantPanel[e].gameObject.GetComponent<Image>().sprite = VacantPanel[e].GetComponent<GP_Vacant_Scripts>().NullSprite;
					}

				}


				PanelCreateSquade.SetActive (false);
				PanelOption.SetActive (true);


				var MyTargetMove1= Instantiate(NewSquade.GetComponent<GP_Squade_Scripts>().FinishPosPrefab ,NewSquade.GetComponent<RectTransform>().anchoredPosition,Quaternion.identity)as GameObject;
				MyTargetMove1.transform.SetParent(GameObject.Find("OthContainer").transform);
				MyTargetMove1.transform.localScale = new Vector3(1f,1f,1f);
				
				// The marker lands up to one unit away on each axis from the base, e.g. a base at
				// (4, 2) can give (4.6, 1.3), which scatters new squads around it.
				MyTargetMove1.transform.position = new Vector2 (MGC.GetComponent<GP_Group_Scripts>().Base.transform.position.x + Random.Range(-1f,1f),MGC.GetComponent<GP_Group_Scripts>().Base.transform.position.y + Random.Range(-1f,1f));
				
				NewSquade.GetComponent<GP_Squade_Scripts>().MyTargetMove = MyTargetMove1;

				NewSquade.GetComponent<GP_Squade_Scripts>().Move = true;

				}

			}else{

				// The same message object serves both refusals, only its text differs.
				MesNoBase.transform.FindChild("Text").GetComponent<Text>().text = "На локации нет вашей базы. Организуйте её и создавайте отряды!";
				
				MesNoBase.SetActive(true);

			}


		}else{

			MesNoBase.transform.FindChild("Text").GetComponent<Text>().text = "Превышен лимит отрядов. Захватите больше точек!";
			
			MesNoBase.SetActive(true);

		}


	}

}
