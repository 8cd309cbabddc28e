/*
 * Backs one unit-type entry in the shop list: its stats, its stock count Unit_Kol and its current
 * weapon. Awake and Refresh look up the group object by name and take the icon and the weapon from
 * it by Index_Class. Refresh also overwrites Attack with the weapon's AttackWeapon. Pressing the
 * entry opens GP_UnitInfoPanel_Scripts for buying, or, while an object named Squade_NewPanel is
 * active, moves one unit into an empty vacancy slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_Unit_Class_Scripts : MonoBehaviour
{
	private GameObject MS;
	private GameObject MGC;
	public string NameUnit;
	public int Attack = 0;
	public int Health = 0;
	public int Armor = 0;
	public int Index_Class = 0;
	public int Unit_Kol = 0;
	public int Unit_Cost = 0;
	public int UnitRank = 0;
	public GameObject Panel_Info_Unit;
	public GameObject PanelAllWeapon;
	public GameObject MyPrefabWeapon;
	public Text t_My_Kol;
	public Text t_RankUnit;
	public Text t_NameUnit;
	public Text t_KostUnit;
	public Text t_AttackUnit;
	public Text t_HealthUnit;
	public Text t_ArmorUnit;
	public Text t_NameWeapon;
	public Image i_Weapon;
	public Image i_Icon_Small;
	public GameObject[] VacantPanel;



	void Awake ()
	{
		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent <Main_Scripts>().text_NameGroupThis);
		GetComponent <Image> ().sprite = MGC.GetComponent <GP_Group_Scripts>().UnitIcon [Index_Class];
		// Index_Class 5 takes both its name and its label text from the group's s_NameHero.
		if (Index_Class == 5) {
			NameUnit = MGC.GetComponent <GP_Group_Scripts>().s_NameHero;
			transform.FindChild("t_Name").GetComponent<Text>().text = ""+MGC.GetComponent <GP_Group_Scripts>().s_NameHero;
			
		}
		Refresh ();
	}
	public void Refresh ()
	{
		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent <Main_Scripts>().text_NameGroupThis);
		// The weapon choice lives on the group: WeaponIndexArray[Index_Class] picks the entry in
		// ItemsScripts.WeaponArray, so changing the group's index changes this unit at its next
		// Refresh.
		MyPrefabWeapon = PanelAllWeapon.GetComponent<ItemsScripts>().WeaponArray [MGC.GetComponent <GP_Group_Scripts> ().WeaponIndexArray [Index_Class]].gameObject;
		Attack = MyPrefabWeapon.GetComponent <GP_Weapon_Scripts> ().AttackWeapon;
		i_Weapon.sprite = MyPrefabWeapon.GetComponent <GP_Weapon_Scripts> ().IconWeapon;
		t_NameWeapon.text = "" + MyPrefabWeapon.GetComponent <GP_Weapon_Scripts> ().NameWeapon;
		t_My_Kol.text = "" + Unit_Kol;
	}
	public void PressToActor()
	{
		// Opens the actor offer only while the group's ActorOnmap is 0; PressBuYActor sets it to 1
		// after a purchase.
		if (MGC.GetComponent <GP_Group_Scripts> ().ActorOnmap == 0) {
			Panel_Info_Unit.SetActive (true);
			i_Icon_Small.sprite = this.gameObject.GetComponent <Image> ().sprite;
			t_RankUnit.text = "Ранг: " + UnitRank;
			t_NameUnit.text = "" + NameUnit;
			t_KostUnit.text = "5000 Руб.";
			t_AttackUnit.text = "Урон: " + Attack;
			t_HealthUnit.text = "Здоровье: " + Health;
			t_ArmorUnit.text = "Броня: " + Armor;
			Panel_Info_Unit.GetComponent <GP_UnitInfoPanel_Scripts> ().Unit_This_Obj = this.gameObject;
			Panel_Info_Unit.GetComponent <GP_UnitInfoPanel_Scripts> ().PanelBuyActor.SetActive (true);
			Panel_Info_Unit.GetComponent <GP_UnitInfoPanel_Scripts> ().PanelBuy.SetActive (false);
			Panel_Info_Unit.GetComponent <GP_UnitInfoPanel_Scripts> ().PanelNoBuy.SetActive (false);
			Refresh ();
		}
	}
	public void Press_ToUnit ()
	{
		// GameObject.Find returns only active objects, so the vacancy branch runs while
		// Squade_NewPanel is shown.
		if (GameObject.Find ("Squade_NewPanel") == null) {
			Panel_Info_Unit.SetActive (true);
			i_Icon_Small.sprite = this.gameObject.GetComponent <Image> ().sprite;
			t_RankUnit.text = "Ранг: " + UnitRank;
			t_NameUnit.text = "" + NameUnit;
			t_KostUnit.text = "" + Unit_Cost + " Руб.";
			t_AttackUnit.text = "Урон: " + Attack;
			t_HealthUnit.text = "Здоровье: " + Health;
			t_ArmorUnit.text = "Броня: " + Armor;
			Panel_Info_Unit.GetComponent <GP_UnitInfoPanel_Scripts> ().Unit_This_Obj = this.gameObject;
			Panel_Info_Unit.GetComponent <GP_UnitInfoPanel_Scripts> ().OneCost = Unit_Cost;
			Panel_Info_Unit.GetComponent <GP_UnitInfoPanel_Scripts> ().CheckToBuy ();
		}else {
			for (int i = 0; i < VacantPanel.Length; i++) {
				// The first empty slot takes the unit and stock drops by one; with zero stock no
				// slot changes. GP_Vacant_Scripts.PressVacant gives the unit back.
				if (VacantPanel [i].GetComponent <GP_Vacant_Scripts> ().MyUnit == null && Unit_Kol > 0) {
						VacantPanel [i].GetComponent <GP_Vacant_Scripts> ().MyUnit = this.gameObject;
						VacantPanel [i].gameObject.GetComponent <Image> ().sprite = this.gameObject.GetComponent <Image> ().sprite;
						Unit_Kol --;
						i = 100;
				}
			}
		}
		Refresh ();
	}
}
