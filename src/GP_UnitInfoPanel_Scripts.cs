/*
 * Drives the unit info panel in three ways: buying ordinary units, buying an actor squad for 5000,
 * and moving a bought unit into the squad shown in the left panel. GP_Unit_Class_Scripts opens the
 * panel, sets Unit_This_Obj and OneCost, then calls CheckToBuy. The slider recomputes AllCost
 * through SliderChange before PressBuy spends it. Money and level come from the object found by
 * the name held in Main_Scripts.text_NameGroupThis. Purchases raise the unit's Unit_Kol, and
 * AddToLeftSquade spends it one unit at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_UnitInfoPanel_Scripts : MonoBehaviour
{
	public GameObject Unit_This_Obj;
	public GameObject NoMOneyPanel;
	public GameObject PanelBuy;
	public GameObject PanelNoBuy;
	public GameObject PanelBuyActor;
	public GameObject PanelWeponBuy;
	public Slider SliderKol;
	public Text t_Cost;
	public Text t_kol;
	public Text t_allMoneymy;
	/// <summary>
	/// OneCost times the slider value, set by SliderChange and read by PressBuy; zeroed after a
	/// purchase or on closing.
	/// </summary>
	public int AllCost;
	public int OneCost;
	public GameObject ActorPrefab;
	public GameObject panelNoBase;
	public GameObject LeftPanel;
	public GameObject ButtonAddToSquade;
	private GameObject MS;
	private GameObject MGC;
	
	public void Start()
	{
		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent <Main_Scripts>().text_NameGroupThis);
	}
	/// <summary>
	/// Takes one unit from Unit_This_Obj's stock into the first inactive warrior slot of the left
	/// panel's squad, only if stock is positive and that squad has MySquade true. The warrior gets
	/// the unit's name, class and weapon indices, and Start is called on it before its Attack is
	/// added to the squad, so the squad gains the value present after Start. Health, Armore and
	/// HealthOld grow by the unit's own stats.
	/// </summary>
	public void AddToLeftSquade()
	{
		bool D = true;
		if (Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().Unit_Kol > 0) {
		for (int i = 0; i < LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent<GP_Squade_Scripts>().WarriorSquade.Length; i++) {
			if (LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer != null && LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().MySquade == D & LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().WarriorSquade [i].activeSelf == false) {
							Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().Unit_Kol--;
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().WarriorSquade [i].SetActive (true);
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().WarriorSquade [i].GetComponent <GP_Warrior_Scripts>().NameUnit = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().NameUnit;
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().WarriorSquade [i].GetComponent <GP_Warrior_Scripts>().MyUniIndex = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().Index_Class;
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().WarriorSquade [i].GetComponent <GP_Warrior_Scripts>().MyWeaponIndex = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().MyPrefabWeapon.GetComponent<GP_Weapon_Scripts>().Index_Weapon;
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().WarriorSquade [i].GetComponent <GP_Warrior_Scripts>().Start ();
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().Attack += LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().WarriorSquade [i].GetComponent <GP_Warrior_Scripts>().Attack;
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().Health += Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().Health;
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().Armore += Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().Armor;
							LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().SquadeInformer.GetComponent <GP_Squade_Scripts>().HealthOld += Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().Health;

								LeftPanel.GetComponent <GP_LeftInfoPanel_Scripts>().PanelSquadeInfoOpen ();
								// Ends the loop after the first filled slot, so one press places
								// one unit; if every slot is already active the stock stays
								// unchanged.
								i = 100;							
			}
		}
		Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().Refresh ();
		}
	}

	public void CheckToBuy ()
	{
		// Start runs here again because the panel is activated and this method is called in the
		// same step, before Unity would call Start itself, so MS and MGC may not be set yet.
		Start ();
		t_allMoneymy.text = "Мои деньги: "+ MGC.GetComponent <GP_Group_Scripts>().Money;
		if (LeftPanel.GetComponent<Animator>().GetBool("Open")) {
			ButtonAddToSquade.SetActive (true);
		} else {
			ButtonAddToSquade.SetActive (false);
		}
		// Units whose UnitRank does not exceed the group's Level_group can be bought; for example,
		// rank 3 at level 2 shows PanelNoBuy instead. The actor panel is hidden in both cases.
		if (Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().UnitRank <= MGC.GetComponent <GP_Group_Scripts>().Level_group) {
			PanelBuy.SetActive (true);
			PanelNoBuy.SetActive (false);
			PanelBuyActor.SetActive (false);
		} else {
			PanelBuy.SetActive (false);
			PanelNoBuy.SetActive (true);
			PanelBuyActor.SetActive (false);
		}
	}
	public void PressBuy()
	{
		   
		// AllCost holds whatever SliderChange last computed; a purchase spends it, adds the slider
		// count to Unit_Kol, resets the slider state and hides the panel.
		if (AllCost <= MGC.GetComponent <GP_Group_Scripts>().Money) {
			MGC.GetComponent <GP_Group_Scripts>().Money -= AllCost;
			Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().Unit_Kol += (int)SliderKol.value;
			SliderKol.value = 0;
			t_Cost.text = "Цена: 0 Руб.";
			t_kol.text = "0";
			AllCost = 0;
			OneCost = 0;
			t_allMoneymy.text = "Мои деньги: "+ MGC.GetComponent <GP_Group_Scripts>().Money;
			gameObject.SetActive (false);
			Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts>().Refresh ();
		} else {
			NoMOneyPanel.SetActive (true);
		}

	}
	/// <summary>
	/// Costs a flat 5000, matching the price text shown by PressToActor. It needs a group Base to
	/// spawn at and at least one object tagged Squade in the scene; without such an object nothing
	/// happens and no message panel appears.
	/// </summary>
	public void PressBuYActor()
	{
		if (MGC.GetComponent <GP_Group_Scripts>().Money >= 5000) {
			if (MGC.GetComponent <GP_Group_Scripts>().Base != null) {
				if (GameObject.FindWithTag ("Squade") != null) {
					MGC.GetComponent <GP_Group_Scripts> ().Money -= 5000;
					GameObject NewSquade = Instantiate (ActorPrefab, MGC.GetComponent <GP_Group_Scripts> ().Base.transform.position, Quaternion.identity) as GameObject;
					NewSquade.name = "Actor_" + MS.GetComponent<Main_Scripts> ().text_NameGroupThis;
					NewSquade.transform.SetParent (GameObject.Find ("NpcContainer").transform);
					// SetParent keeps the world transform, so the local scale is set back to 1
					// under NpcContainer.
					NewSquade.transform.localScale = new Vector3 (1f, 1f, 1f);
					MGC.GetComponent<GP_Group_Scripts> ().ActorGO = NewSquade.gameObject;
					NewSquade.GetComponent <GP_Squade_Scripts> ().NameSquade = MGC.GetComponent <GP_Group_Scripts> ().s_NameHero;
					NewSquade.GetComponent <GP_Squade_Scripts> ().NameGroup = MGC.GetComponent <GP_Group_Scripts> ().s_NameGroup;
					NewSquade.GetComponent <GP_Squade_Scripts> ().Health = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().Health;
					NewSquade.GetComponent <GP_Squade_Scripts> ().HealthOld = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().Health;
					NewSquade.GetComponent <GP_Squade_Scripts> ().Attack = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().Attack;
					NewSquade.GetComponent <GP_Squade_Scripts> ().Armore = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().Armor;
					NewSquade.GetComponent <GP_Squade_Scripts> ().WarriorSquade [0].GetComponent <GP_Warrior_Scripts> ().NameUnit = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().NameUnit;
					NewSquade.GetComponent <GP_Squade_Scripts> ().WarriorSquade [0].GetComponent <GP_Warrior_Scripts> ().MyUniIndex = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().Index_Class;
					NewSquade.GetComponent <GP_Squade_Scripts> ().WarriorSquade [0].GetComponent <GP_Warrior_Scripts> ().MyWeaponPfb = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().MyPrefabWeapon;
					NewSquade.GetComponent <GP_Squade_Scripts> ().WarriorSquade [0].GetComponent <GP_Warrior_Scripts> ().MyWeaponIndex = Unit_This_Obj.GetComponent <GP_Unit_Class_Scripts> ().MyPrefabWeapon.GetComponent <GP_Weapon_Scripts> ().Index_Weapon;
					NewSquade.GetComponent <GP_Squade_Scripts> ().WarriorSquade [0].SetActive (true);
					
					
					
					t_allMoneymy.text = "Мои деньги: " + MGC.GetComponent <GP_Group_Scripts> ().Money;
					NewSquade.GetComponent <GP_Squade_Scripts> ().Actor = 1;
					// ActorOnmap set to 1 stops PressToActor in GP_Unit_Class_Scripts from opening
					// the actor offer again.
					MGC.GetComponent <GP_Group_Scripts> ().ActorOnmap = 1;
					MGC.GetComponent <GP_Group_Scripts> ().ActorGO = NewSquade.gameObject;
					NewSquade.GetComponent <GP_Squade_Scripts> ().MoveSpeed = 0.1f;
					PanelBuyActor.SetActive (false);
					gameObject.SetActive (false);
				}
			} else {
				panelNoBase.SetActive (true);
			}
		} else {
			NoMOneyPanel.SetActive (true);
		}
	}
	public void SliderChange ()
	{
		
		// Example: OneCost 250 with the slider at 4 gives AllCost 1000, shown green if the group
		// has at least 1000 and red otherwise.
		AllCost = OneCost * (int)SliderKol.value;
		t_Cost.text = "Цена: "+AllCost+" Руб.";
		t_kol.text = ""+SliderKol.value;
		if (AllCost <= MGC.GetComponent <GP_Group_Scripts>().Money) {
			t_Cost.color = Color.green;
		} else {
			t_Cost.color = Color.red;
		}
	}
	/// <summary>
	/// Resets the same price fields as a purchase and hides every sub-panel, so the next opening
	/// starts from a zero slider.
	/// </summary>
	public void Panel_Info_Close()
	{
		SliderKol.value = 0;
		t_Cost.text = "Цена: 0 Руб.";
		t_kol.text = "0";
		AllCost = 0;
		OneCost = 0;
		gameObject.SetActive (false);
		PanelBuyActor.SetActive (false);
		PanelBuy.SetActive (false);
		PanelNoBuy.SetActive (false);
	}
}
