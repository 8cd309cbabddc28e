/*
 * Fills an info panel for one squad unit. Reset finds the save-load and items objects by tag, then
 * uses the unit's Index_Weapon and Index_Armore to look up icons and names in the ItemsScripts
 * arrays. Closing the panel resumes game speed and destroys it, and the create button passes the
 * press to the unit's Press_Create_Squade.
 */
using UnityEngine;
using UnityEngine.UI;

public class SquadeUnitInfoPanel_Scripts : MonoBehaviour {

	public GameObject SquadeInformer;
	public Text t_Name_squade;
	public Text T_Descr_Squade;
	public Text t_shortInfo;
	public Image I_Icon_Squade;
	public Image i_IconWeapon;
	public Image I_Icon_Armore;

	private GameObject SaveLoader;
	private GameObject ItemsPfb;

	public void Reset(){
		SaveLoader = GameObject.FindWithTag ("SaveLoadObject");
		ItemsPfb = GameObject.FindWithTag ("Items");
		t_Name_squade.text = string.Empty + SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().NameSquade;
		I_Icon_Squade.sprite = SquadeInformer.GetComponent<Image> ().sprite;
		i_IconWeapon.sprite = ItemsPfb.GetComponent<ItemsScripts> ().WeaponArray [SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().Index_Weapon].GetComponent<WeaponScripts> ().Icon_Weapon;
		I_Icon_Armore.sprite = ItemsPfb.GetComponent<ItemsScripts>().ArmoreArray[SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().Index_Armore].GetComponent<ArmoreScripts> ().Icon_Armore;
		T_Descr_Squade.text = SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().DescrSquade;
		// Summary line: three text-table entries put before the weapon name, the armour name and
		// the active warrior count, with the names each followed by ". ".
		t_shortInfo.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[146] +
			ItemsPfb.GetComponent<ItemsScripts> ().WeaponArray [SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().Index_Weapon].GetComponent<WeaponScripts> ().Name_Weapon + ". " + 
		                                SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[147] + ItemsPfb.GetComponent<ItemsScripts>().ArmoreArray[SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().Index_Armore].GetComponent<ArmoreScripts> ().Name_Armore + ". " +
		                                SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[148] + SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().ActiveWarrior;
	}

	public void Press_Close_panel(){
		// Game speed goes back to 1 before the panel is destroyed.
		Time.timeScale = 1;
		Destroy (this.gameObject);
	}

	public void Press_Create_On_InfoPanel(){
		SquadeInformer.GetComponent<SquadeUnitInfoScripts> ().Press_Create_Squade ();
	}
}
