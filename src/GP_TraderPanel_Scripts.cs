/*
 * Drives the trader window for the squad in SquadeCaller. Squades holds the squads standing at the
 * trade spot, and the Press_Empty buttons switch the caller between them. Refresh binds the
 * caller's warriors to the warrior slots, and a slot's PressThisWarrior sets Warriorchecket, which
 * the weapon and armour purchases then change. Every purchase checks and lowers Money on the group
 * object MGC and shows PanelNoMoney when the money falls short. PressExit hides the window and
 * resets Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_TraderPanel_Scripts : MonoBehaviour {


	public Text t_NameTrader;
	public Text t_NameSquade;
	public Text t_AskanswertraderMissionText;
	public Text tnameDetector;
	
	
	public Sprite IconNullSquade;
	/// <summary>
	/// SquadeCaller is the squad that all purchases and healing apply to; most methods read it
	/// without a null check, so it must be set before they run.
	/// </summary>
	public GameObject SquadeCaller;
	public GameObject PanelTrade;
	public GameObject WeaponPanelShop;
	public GameObject PanelMisActor;
	public GameObject[] MyWarriorPaneltradeObject;
	public Image[] MyWarriorIcons;

	/// <summary>
	/// Warriorchecket is the warrior chosen through a slot's PressThisWarrior.
	/// </summary>
	public GameObject Warriorchecket;
	public GameObject Weponchecket;
	public GameObject PanelNoMoney;
	public GameObject PanelBuyComplete;
	/// <summary>
	/// ArmoreCheckIT is set by GP_TraderArmoreItem_Scripts right before it calls PressBuyArmore.
	/// </summary>
	public GameObject ArmoreCheckIT;
	private GameObject MS;
	private GameObject MGC;

	public Text t_Medkit_red;
	public Text tmedkit_Arm;
	public Text tmedkit_sci;
	public Text tanabiottext;
	public Text tArad;
	
	public Button Button_Mission;

	//Общее:
	public GameObject[] Squades;
	/// <summary>
	/// Squades and EmptyPoints are read by the same index, so EmptyPoints needs at least as many
	/// entries as Squades.
	/// </summary>
	public GameObject[] EmptyPoints;



		void Start () 
		{
				MS = GameObject.Find ("MS");
				MGC =  GameObject.Find (MS.GetComponent <Main_Scripts> ().text_NameGroupThis);
		}

		public void PressWatch ()
		{
		}

		/// <summary>
		/// Rebinds the caller's warriors, then opens the ammunition view on the first shown
		/// warrior.
		/// </summary>
		public void Refreshafterbuy()
		{
				Refresh();
				PressToAmmunitionShop();
		}

	public void PressOpenWeapon()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.RenviTec.WarContent");
	}




		// обновляем состав отряда
	public void RefreshSquades()
		{
				for (int i = 0; i < Squades.Length; i ++)
				{
						// A filled slot shows its squad's name; an empty one shows a placeholder
						// label.
						if (Squades [i] != null) {
								EmptyPoints [i].transform.FindChild ("NS").GetComponent <Text> ().text = "" + Squades [i].GetComponent <GP_Squade_Scripts> ().NameSquade;
						} else {
								EmptyPoints [i].transform.FindChild ("NS").GetComponent <Text> ().text = "Пусто";
						}
				}
		}

		/// <summary>
		/// Each Press_Empty_N switches the trader to the squad in slot N and redraws it; on an
		/// empty slot the press does nothing.
		/// </summary>
		public void Press_Empty_0()
		{
				if (Squades [0] != null) {
						SquadeCaller = Squades [0].gameObject;
						Refresh ();
				}
		}
	public void Press_Empty_1()
	{
		if (Squades [1] != null) {
			SquadeCaller = Squades [1].gameObject;
			Refresh ();
		}
	}
	public void Press_Empty_2()
	{
		if (Squades [2] != null) {
			SquadeCaller = Squades [2].gameObject;
			Refresh ();
		}
	}
	public void Press_Empty_3()
	{
		if (Squades [3] != null) {
			SquadeCaller = Squades [3].gameObject;
			Refresh ();
		}
	}
	public void Press_Empty_4()
	{
		if (Squades [4] != null) {
			SquadeCaller = Squades [4].gameObject;
			Refresh ();
		}
	}

		// закрытие панели
		public void PressExit ()
		{
				// Resetting timeScale to 1 undoes the pause set by ClickToTrader.
				this.gameObject.SetActive (false);
				Time.timeScale = 1;
		}

		//Обновляем панель
		public void Refresh ()
		{
				// Start runs only before an object's first frame, and ClickToTrader calls Refresh
				// right after activating the panel, so calling Start here makes sure MS and MGC
				// are found first.
				Start ();

				t_NameSquade.text = "Отряд: " + SquadeCaller.GetComponent <GP_Squade_Scripts> ().NameSquade;

				for (int i = 0; i < MyWarriorPaneltradeObject.Length; i ++) 
				{
						// Each slot is cleared before it is refilled, so a warrior from a
						// previously selected squad does not stay bound.
						MyWarriorIcons [i].sprite = IconNullSquade;
						MyWarriorPaneltradeObject [i].GetComponent <GP_TrandePanelWarrior_Scripts> ().WarriorMy = null;
						
						// Only warriors with MyUniIndex below 10 are bound, and their icon comes
						// from MGC's UnitIcon at that index; the rest stay on IconNullSquade.
						// WarriorSquade and MyWarriorIcons are read at every slot index, so both
						// need as many entries as MyWarriorPaneltradeObject.
						if (SquadeCaller.GetComponent <GP_Squade_Scripts> ().WarriorSquade [i].GetComponent <GP_Warrior_Scripts> ().MyUniIndex < 10) {
								MyWarriorPaneltradeObject [i].GetComponent <GP_TrandePanelWarrior_Scripts> ().WarriorMy = SquadeCaller.GetComponent <GP_Squade_Scripts> ().WarriorSquade [i];
								MyWarriorIcons [i].sprite = MGC.GetComponent <GP_Group_Scripts> ().UnitIcon [SquadeCaller.GetComponent <GP_Squade_Scripts> ().WarriorSquade [i].GetComponent <GP_Warrior_Scripts> ().MyUniIndex];
						} 
				}
		}

	public void RefreshEquip()
	{
		t_Medkit_red.text = "Обычная: " + SquadeCaller.GetComponent <GP_Squade_Scripts> ().MedKitSquade;
		tmedkit_Arm.text = "Армейские: " + SquadeCaller.GetComponent <GP_Squade_Scripts> ().MedKitSquade_Arm;
		tmedkit_sci.text = "Научные: " + SquadeCaller.GetComponent <GP_Squade_Scripts> ().MedKitSquade_Sci;
		tanabiottext.text = "Анабиотик: " + SquadeCaller.GetComponent <GP_Squade_Scripts> ().anabiot;
		tArad.text = "Антирад: " + SquadeCaller.GetComponent <GP_Squade_Scripts> ().AradKol;

		// The detector shows as present for any DetectorArt above 0.
		if (SquadeCaller.GetComponent <GP_Squade_Scripts> ().DetectorArt > 0) {
			tnameDetector.text = "Детектор: Есть ";
		} 
		else {
			tnameDetector.text = "Детектор: Нет ";
		}
	}

	public void BuyMedkit()
	{
		// Each Buy method follows one pattern with a fixed price. If Money covers the price, it
		// adds one item to the caller squad, subtracts the price and redraws the counts; otherwise
		// it shows PanelNoMoney. Example: at Money 400, BuyMedkit leaves 250 and one more medkit,
		// while at Money 100 nothing changes.
		if (MGC.GetComponent <GP_Group_Scripts> ().Money >= 150) {
			SquadeCaller.GetComponent <GP_Squade_Scripts> ().MedKitSquade += 1;
			MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - 150;
			 RefreshEquip();
		} else {
			PanelNoMoney.SetActive (true);
		}
	}

	public void BuyArad()
	{
		if (MGC.GetComponent <GP_Group_Scripts> ().Money >= 250) {
			SquadeCaller.GetComponent <GP_Squade_Scripts> ().AradKol += 1;
			MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - 250;
			RefreshEquip();
		} else {
			PanelNoMoney.SetActive (true);
		}
	}

	public void BuyMedkit_arm()
	{
		if (MGC.GetComponent <GP_Group_Scripts> ().Money >= 250) {
			SquadeCaller.GetComponent <GP_Squade_Scripts> ().MedKitSquade_Arm += 1;
			MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - 250;
			RefreshEquip();
		} else {
			PanelNoMoney.SetActive (true);
		}
	}

	public void BuyMedkit_sci()
	{
		if (MGC.GetComponent <GP_Group_Scripts> ().Money >= 350) {
			SquadeCaller.GetComponent <GP_Squade_Scripts> ().MedKitSquade_Sci += 1;
			MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - 350;
			RefreshEquip();
		} else {
			PanelNoMoney.SetActive (true);
		}
	}

	public void Buyanabiot()
	{
		if (MGC.GetComponent <GP_Group_Scripts> ().Money >= 650) {
			SquadeCaller.GetComponent <GP_Squade_Scripts> ().anabiot += 1;
			MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - 650;
			RefreshEquip();
		} else {
			PanelNoMoney.SetActive (true);
		}
	}

	public void buyDetector()
	{
		// The detector costs 2500 and sets DetectorArt to 1 only when it is still 0; when the
		// squad already has one, the else branch opens PanelNoMoney as well.
		if (MGC.GetComponent <GP_Group_Scripts> ().Money >= 2500 & SquadeCaller.GetComponent <GP_Squade_Scripts> ().DetectorArt == 0) {
			SquadeCaller.GetComponent <GP_Squade_Scripts> ().DetectorArt = 1;
			MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - 2500;
			RefreshEquip();
		} else {
			PanelNoMoney.SetActive (true);
		}
	}

	//Обновляем панель обмундирования
		public void PressToAmmunitionShop ()
		{
				PanelTrade.SetActive (true);
				// The first warrior with MyUniIndex below 10 is selected through its slot, which
				// sets Warriorchecket and the Checker marker, and then the counts are shown.
				// Setting i to 100 ends the loop after that warrior. If no warrior qualifies,
				// RefreshEquip is not called.
				for (int i = 0; i < MyWarriorPaneltradeObject.Length; i++) {
						if (SquadeCaller.GetComponent <GP_Squade_Scripts> ().WarriorSquade [i].GetComponent <GP_Warrior_Scripts> ().MyUniIndex < 10) {
								MyWarriorPaneltradeObject [i].GetComponent <GP_TrandePanelWarrior_Scripts> ().PressThisWarrior ();
								i = 100;
							RefreshEquip();
						} 
				}
		}
	

		public void Press_OpenWeaponLict ()
		{
				WeaponPanelShop.SetActive (true);
		}

		//Покупка оружия
		public void PressBuyWeapon ()
		{
				// Weponchecket and Warriorchecket must already be set before this runs.
				if (MGC.GetComponent <GP_Group_Scripts> ().Money >= Weponchecket.GetComponent <GP_Weapon_Scripts> ().CostWeapon) 
				{
						MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - Weponchecket.GetComponent <GP_Weapon_Scripts> ().CostWeapon;

						// The old weapon's attack is read through MyWeaponPfb before MyWeaponIndex
						// changes, so the squad's Attack swaps the old value for the new one.
						// Example: Attack 30, old weapon 10 and new weapon 15 give 20, then 35.
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().Attack = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Attack - Warriorchecket.GetComponent <GP_Warrior_Scripts> ().MyWeaponPfb.GetComponent <GP_Weapon_Scripts> ().AttackWeapon;
						Warriorchecket.GetComponent <GP_Warrior_Scripts> ().MyWeaponIndex = Weponchecket.GetComponent <GP_Weapon_Scripts> ().Index_Weapon;
		
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().Attack = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Attack + Weponchecket.GetComponent <GP_Weapon_Scripts> ().AttackWeapon;

					Warriorchecket.GetComponent <GP_Warrior_Scripts> ().Start ();

						PanelBuyComplete.SetActive (true);
				} else {
						PanelNoMoney.SetActive (true);
				}
		}

		public void PressBuyArmore ()
		{
				if (MGC.GetComponent <GP_Group_Scripts> ().Money >= ArmoreCheckIT.GetComponent <GP_TraderArmoreItem_Scripts> ().Cost) 
				{
						// The armour swap mirrors the weapon swap: the old item's AddHealth and
						// Armore are taken off the squad, the new item becomes MyarmorePFB, its
						// bonuses are added, and HealthOld ends equal to Health. Example: Health
						// 100 and Armore 5, with the old item at +20/2 and the new at +50/6, give
						// Health 130 and Armore 9.
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health - Warriorchecket.GetComponent <GP_Warrior_Scripts> ().MyarmorePFB.GetComponent <GP_TraderArmoreItem_Scripts> ().AddHealth;
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().Armore = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Armore - Warriorchecket.GetComponent <GP_Warrior_Scripts> ().MyarmorePFB.GetComponent <GP_TraderArmoreItem_Scripts> ().Armore;
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().HealthOld = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health;

						MGC.GetComponent <GP_Group_Scripts> ().Money = MGC.GetComponent <GP_Group_Scripts> ().Money - ArmoreCheckIT.GetComponent <GP_TraderArmoreItem_Scripts> ().Cost;	
						Warriorchecket.GetComponent <GP_Warrior_Scripts> ().MyArmoreIndex = ArmoreCheckIT.GetComponent <GP_TraderArmoreItem_Scripts> ().ThisArmorClass;
						// Storing the item object itself as MyarmorePFB is what lets the next
						// purchase subtract its stats.
						Warriorchecket.GetComponent <GP_Warrior_Scripts> ().MyarmorePFB = ArmoreCheckIT;

						Warriorchecket.GetComponent <GP_Warrior_Scripts> ().Start ();

						SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health + ArmoreCheckIT.GetComponent <GP_TraderArmoreItem_Scripts> ().AddHealth;
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().Armore = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Armore + ArmoreCheckIT.GetComponent <GP_TraderArmoreItem_Scripts> ().Armore;					
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().HealthOld = SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health;

						PanelBuyComplete.SetActive (true);
				} else 
				{
						PanelNoMoney.SetActive (true);
				}
		}

		//Миссия раненного
		public void Press_Ask_MissionActor ()
		{
				// Healing happens when Health is below HealthOld or any radiation remains. It
				// restores Health to HealthOld and clears radiation without touching Money. The
				// same PanelMisActor opens in both branches, each with its own text.
				if (SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health < SquadeCaller.GetComponent <GP_Squade_Scripts> ().HealthOld | SquadeCaller.GetComponent <GP_Squade_Scripts> ().radiation > 0) {
						PanelMisActor.SetActive (true);
						t_AskanswertraderMissionText.text = "Так, сейчас подлечим... Пульки вынимаем... Зашиваем... Такс, антирад для профилактики! Ну все бойцы, свободны! Следующий раз будьте осторожнее и не лезьте в очаги радиации.";
						SquadeCaller.GetComponent <GP_Squade_Scripts> ().Health = SquadeCaller.GetComponent <GP_Squade_Scripts> ().HealthOld;
					SquadeCaller.GetComponent <GP_Squade_Scripts> ().radiation = 0;
				} else {
						PanelMisActor.SetActive (true);
						t_AskanswertraderMissionText.text = "Да вы вроде здоровы все, как лоси... Приходите как подстрелят, лады?";
				}
		}










}
