/*
 * Runs a modal shop panel where a squad trades with a trader. Refresh must run first: it looks up
 * the shared MS, MGC and save-load objects, fills the labels, and fills the player and trader item
 * slots. Selecting an item leads to Show_BuyPanel, which shows the item's stats and computes
 * CostNowItem. Press_Buy or Press_Trade then use that price to change the group's Money and the
 * squad's weapon, armour or inventory. Update animates each money change by stepping the shown
 * amount from LastMoney toward NewMoney.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_Panel_Scripts : MonoBehaviour {

	public GameObject Go_NowItem;
	public GameObject Go_PanelBuy;
	public GameObject StatArWeapon;
	public GameObject StatDescript;
	public GameObject SquadeInformer;
	public GameObject Trader;
	public GameObject NowItem;
	public GameObject But_InfoPanel_Buy;
	public GameObject But_InfoPanel_Trade;
	public Text T_KOl_Weapon;
	public Text T_Kol_Armore;
	public Text Tx_BuyPanel_NameItem;
	public Text Tx_BuyPanel_DescrItem;
	public Text Tx_BuyPanel_CostItem;
	public Text Tx_ButtonName_Back;
	public Text Tx_Button_Name_Buy;
	public Text Tx_Button_Name_Trade;
	public Text Tx_Money;
	public Text t_Name_Trader;
	public Text t_NameSquade;
	public Text t_Name_GroupSquade;
	public Text t_TraderClass;
	public Text t_attackText;
	public Text t_kont4art;
	public Image Im_BuyPanel_ArmoreIcon;
	public Image Im_BuyPanel_WeapoIcon;
	public Image Im_BuyPanel_EquipIcon;
	public Image Im_SlidIcon_A;
	public Image Im_SlidIcon_B;
	public Image Im_Icon_Trader;
	public Image Im_Icon_Squade;
	public Slider Slid_Stat_A;
	public Slider Slid_Stat_B;
	public Sprite Sp_Hp;
	public Sprite Sp_Rd;
	public Sprite Sp_Dmg;
	public Sprite Sp_Spat;

	private GameObject MS;
	private GameObject MGC;
	private GameObject SVL;
	/// <summary>
	/// Price set by Show_BuyPanel and then charged by Press_Buy or paid out by Press_Trade, so
	/// those presses must follow a Show_BuyPanel call for the same item.
	/// </summary>
	private int CostNowItem;

	public GameObject[] T_Weapon_Container;
	public GameObject[] T_Armore_container;
	public GameObject[] T_Equip_Container;
	public GameObject Cont_Squade_Armore;
	public GameObject Cont_Squade_Weapon;

	public GameObject GoldMark;
	public GameObject[] S_Equip_Container;

	/// <summary>
	/// Set by Buy_Trade_Complete and Press_Trade to start the money counter; Update clears it once
	/// the shown value reaches NewMoney.
	/// </summary>
	public bool MoneyRefresh;
	int LastMoney;
	int NewMoney;
	/// <summary>
	/// A value of 1 marks an item that needs gold status. Show_BuyPanel resets it to 0, and only
	/// the weapon, armour and detector cases set it again.
	/// </summary>
	int NowItemGoldStatus;
	/// <summary>
	/// Largest change in the shown money per frame.
	/// </summary>
	public float SpeedChange;

	void Update () {
		if (MoneyRefresh) {
			// The step is per frame and is not scaled by frame time. For example, LastMoney 500,
			// NewMoney 300 and SpeedChange 20 show 480, 460 and so on, stopping after ten frames.
			LastMoney = (int)Mathf.MoveTowards (LastMoney, NewMoney, SpeedChange * 1);
			Tx_Money.text = "$ " + LastMoney;
			if (LastMoney == NewMoney) MoneyRefresh = false;
		}
	}

	public void Refresh(){
		// Caches the shared objects; Show_BuyPanel, Press_Buy and Press_Trade read MS, MGC and SVL
		// without looking them up again.
		MS = GameObject.Find ("MS");
		MGC = MS.GetComponent<Main_Scripts> ().MGC;
		SVL = GameObject.FindWithTag ("SaveLoadObject");
		//Установка текста на панель.
		Tx_ButtonName_Back.text = SVL.GetComponent<SaveLoadGame_Scr> ().Event_Text [05];
		Tx_Button_Name_Buy.text = SVL.GetComponent<SaveLoadGame_Scr> ().Event_Text [49];
		Tx_Button_Name_Trade.text = SVL.GetComponent<SaveLoadGame_Scr> ().Event_Text [54];
		Tx_Money.text = MGC.GetComponent<Group_Scripts>().Money + " $";
		t_NameSquade.text = SquadeInformer.GetComponent<Squade_Warrior> ().Squade_Classs;
		t_Name_GroupSquade.text = SquadeInformer.GetComponent<Squade_Warrior> ().Group_Text;
		t_Name_Trader.text = SVL.GetComponent<SaveLoadGame_Scr> ().Event_Text [102];
		t_TraderClass.text = SVL.GetComponent<SaveLoadGame_Scr> ().Event_Text [103];
		// The squad icon is picked from MySquadeIcon by the squad's Index_Squade.
		Im_Icon_Squade.sprite = MGC.GetComponent<Group_Scripts>().MySquadeIcon[SquadeInformer.GetComponent<Squade_Warrior>().Index_Squade];
		// The trader icon is replaced only when the trader has one; otherwise the image keeps its
		// current sprite.
		if (Trader.GetComponent<TraderMap_Scripts>().IconTrade) {
			Im_Icon_Trader.sprite = Trader.GetComponent<TraderMap_Scripts>().IconTrade;
		}
		//Обновление инвентаря.
		RefreshInvent_Player ();
		RefreshInvent_Trader ();
	}

	void RefreshInvent_Trader(){
		// Without an assigned trader, no trader slots are filled.
		if (Trader) {
			// Each slot group has its own cursor and fills from slot 0 in trader order, and
			// detectors, medicals and artifacts share the equip slots. For example, a trader array
			// of Weapon, Medic, empty, Art puts the weapon in weapon slot 0 and the other two in
			// equip slots 0 and 1.
			int Int_W = 0;
			int Int_A = 0;
			int Int_E = 0;
			for (var A = 0; A < Trader.GetComponent<TraderMap_Scripts> ().Trader_Array.Length; A++) {
				// Empty entries and tags outside the five cases are skipped and use no slot.
				if (Trader.GetComponent<TraderMap_Scripts> ().Trader_Array [A]) {
					switch (Trader.GetComponent<TraderMap_Scripts> ().Trader_Array [A].tag) {
					case "Weapon":
						T_Weapon_Container [Int_W].GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item = Trader.GetComponent<TraderMap_Scripts> ().Trader_Array [A];
						T_Weapon_Container [Int_W].GetComponent<Shop_Panel_Item_Scripts> ().Refresh ();
						Int_W++;
						break;
					case "Armore":
						T_Armore_container [Int_A].GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item = Trader.GetComponent<TraderMap_Scripts> ().Trader_Array [A];
						T_Armore_container [Int_A].GetComponent<Shop_Panel_Item_Scripts> ().Refresh ();
						Int_A++;
						break;
					case "Detector":
						T_Equip_Container [Int_E].GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item = Trader.GetComponent<TraderMap_Scripts> ().Trader_Array [A];
						T_Equip_Container [Int_E].GetComponent<Shop_Panel_Item_Scripts> ().Refresh ();
						Int_E++;
						break;
					case "Medic":
						T_Equip_Container [Int_E].GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item = Trader.GetComponent<TraderMap_Scripts> ().Trader_Array [A];
						T_Equip_Container [Int_E].GetComponent<Shop_Panel_Item_Scripts> ().Refresh ();
						Int_E++;
						break;
					case "Art":
						T_Equip_Container [Int_E].GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item = Trader.GetComponent<TraderMap_Scripts> ().Trader_Array [A];
						T_Equip_Container [Int_E].GetComponent<Shop_Panel_Item_Scripts> ().Refresh ();
						Int_E++;
						break;
					}
				}
			}
		}
	}

	void RefreshInvent_Player(){
		// Clears every player slot before repacking, so an item that has left the inventory does
		// not stay shown.
		for (int A = 0; A < SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length; A++) {
			S_Equip_Container [A].GetComponent<Shop_Panel_Item_Scripts>().Go_My_Item = null;
			S_Equip_Container [A].GetComponent<Image>().enabled = false;
		}
		if (SquadeInformer) {
			Cont_Squade_Weapon.GetComponent<Shop_Panel_Item_Scripts>().Go_My_Item = SquadeInformer.GetComponent<Squade_Warrior>().Weapon;
			Cont_Squade_Armore.GetComponent<Shop_Panel_Item_Scripts>().Go_My_Item = SquadeInformer.GetComponent<Squade_Warrior>().Armore;
			Cont_Squade_Weapon.GetComponent<Shop_Panel_Item_Scripts>().Refresh ();
			Cont_Squade_Armore.GetComponent<Shop_Panel_Item_Scripts>().Refresh ();
			// Weapon and armour belong to the whole squad, so their counters show the number of
			// active warriors.
			T_KOl_Weapon.text = "x" + SquadeInformer.GetComponent<Squade_Warrior>().ActivWarrior;
			T_Kol_Armore.text = "x" + SquadeInformer.GetComponent<Squade_Warrior>().ActivWarrior;
			int ContInt = 0;
			// Packs the non-null inventory entries into consecutive slots and keeps each one's
			// original index in PlayerArrayItemIndex, which Press_Trade uses to empty the right
			// entry. For example, an inventory of empty, medkit, empty, artifact gives slot 0
			// index 1 and slot 1 index 3.
			for (int A = 0; A < SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length; A++) {
				if (SquadeInformer.GetComponent<Squade_Warrior>().InventArray [A] != null && ContInt <= SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length) {
					S_Equip_Container [ContInt].GetComponent<Shop_Panel_Item_Scripts>().PlayerArrayItemIndex = A;
					S_Equip_Container [ContInt].GetComponent<Shop_Panel_Item_Scripts>().Go_My_Item = SquadeInformer.GetComponent<Squade_Warrior>().InventArray [A].gameObject;
					S_Equip_Container [ContInt].GetComponent<Shop_Panel_Item_Scripts> ().Refresh ();
					ContInt++;
				}
			}
		}
	}

	public void Press_Exit(){
		// Restores normal game speed, which the buttons that open the panel set to 0, then removes
		// the panel.
		Time.timeScale = 1;
		Destroy (this.gameObject);
	}

	public void Show_BuyPanel(){
		// Items from the player's inventory get the sell button and trader items get the buy
		// button.
		But_InfoPanel_Trade.SetActive(false);
		But_InfoPanel_Buy.SetActive(false);
		if (NowItem.GetComponent<Shop_Panel_Item_Scripts>().Invent_Player) But_InfoPanel_Trade.SetActive(true);
		else But_InfoPanel_Buy.SetActive(true);
		Go_PanelBuy.SetActive(true);
		// Every field and stat block is cleared first, so an earlier item's values don't remain
		// when the new item's tag fills fewer of them.
		Tx_BuyPanel_NameItem.text = string.Empty;
		Tx_BuyPanel_CostItem.text = string.Empty;
		Tx_BuyPanel_DescrItem.text = string.Empty;
		Im_BuyPanel_ArmoreIcon.enabled = false;
		Im_BuyPanel_WeapoIcon.enabled = false;
		Im_BuyPanel_EquipIcon.enabled = false;
		StatArWeapon.SetActive(false);
		StatDescript.SetActive(false);
		t_attackText.gameObject.SetActive (false);
		t_kont4art.gameObject.SetActive (false);
		NowItemGoldStatus = 0;
		switch (Go_NowItem.tag) {
		case "Weapon":
			// Weapons and armour are priced for the whole squad as unit cost times active
			// warriors; for example, 200 with 5 warriors gives 1000.
			CostNowItem = Go_NowItem.GetComponent<WeaponScripts> ().Cost * SquadeInformer.GetComponent<Squade_Warrior> ().ActivWarrior;
			t_attackText.gameObject.SetActive (true);
			t_attackText.text = string.Empty + Go_NowItem.GetComponent<WeaponScripts> ().Damage;
			Im_SlidIcon_A.sprite = Sp_Dmg;
			Im_SlidIcon_B.sprite = Sp_Spat;
			// The sliders use fixed scales: damage out of 30, and 1 minus AttackSpeed out of 1, so
			// a smaller AttackSpeed fills the second bar more.
			Slid_Stat_A.maxValue = 30;
			Slid_Stat_A.value = Go_NowItem.GetComponent<WeaponScripts> ().Damage;
			Slid_Stat_B.maxValue = 1;
			Slid_Stat_B.value = 1 - Go_NowItem.GetComponent<WeaponScripts> ().AttackSpeed;
			Tx_BuyPanel_NameItem.text = string.Empty + Go_NowItem.GetComponent<WeaponScripts> ().Name_Weapon + " x" + SquadeInformer.GetComponent<Squade_Warrior> ().ActivWarrior;
			Im_BuyPanel_WeapoIcon.sprite = Go_NowItem.GetComponent<WeaponScripts> ().Icon_Weapon;
			Im_BuyPanel_WeapoIcon.enabled = true;
			StatArWeapon.SetActive (true);
			NowItemGoldStatus = Go_NowItem.GetComponent<WeaponScripts> ().GoldStatus;
			break;
		case "Armore":
			CostNowItem = Go_NowItem.GetComponent<ArmoreScripts> ().Cost * SquadeInformer.GetComponent<Squade_Warrior> ().ActivWarrior;
			t_kont4art.text = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[216] + Go_NowItem.GetComponent<ArmoreScripts> ().ArtContainer;
			t_kont4art.gameObject.SetActive (true);
			Im_SlidIcon_A.sprite = Sp_Hp;
			Im_SlidIcon_B.sprite = Sp_Rd;
			// Armour scales are health bonus out of 500 and radiation resistance out of 5.
			Slid_Stat_A.maxValue = 500;
			Slid_Stat_A.value = Go_NowItem.GetComponent<ArmoreScripts> ().HealthAdd;
			Slid_Stat_B.maxValue = 5;
			Slid_Stat_B.value = Go_NowItem.GetComponent<ArmoreScripts> ().RadResist;
			Tx_BuyPanel_NameItem.text = string.Empty + Go_NowItem.GetComponent<ArmoreScripts> ().Name_Armore + " x" + SquadeInformer.GetComponent<Squade_Warrior> ().ActivWarrior;
			Im_BuyPanel_ArmoreIcon.sprite = Go_NowItem.GetComponent<ArmoreScripts> ().Icon_Armore;
			Im_BuyPanel_ArmoreIcon.enabled = true;
			StatArWeapon.SetActive (true);
			NowItemGoldStatus = Go_NowItem.GetComponent<ArmoreScripts> ().GoldStatus;
			break;
		case "Detector":
			// Equipment is priced per single item, not per warrior.
			CostNowItem = Go_NowItem.GetComponent<DetectorItemScr> ().Cost;
			Tx_BuyPanel_NameItem.text = string.Empty + Go_NowItem.GetComponent<DetectorItemScr> ().TextNameDetector;
			Tx_BuyPanel_DescrItem.text = string.Empty + Go_NowItem.GetComponent<DetectorItemScr> ().TextDescDetector;
			Im_BuyPanel_EquipIcon.sprite = Go_NowItem.GetComponent<DetectorItemScr> ().IconDetector;
			Im_BuyPanel_EquipIcon.enabled = true;
			StatDescript.SetActive (true);
			NowItemGoldStatus = Go_NowItem.GetComponent<DetectorItemScr> ().GoldStatus;
			break;
		// The medical, artifact and quest cases leave NowItemGoldStatus at 0, so these items never
		// show the gold mark or need gold status.
		case "Medic":
			CostNowItem = Go_NowItem.GetComponent<MedicalEquip_Scripts> ().Cost;
			Tx_BuyPanel_NameItem.text = string.Empty + Go_NowItem.GetComponent<MedicalEquip_Scripts> ().NameMedicament;
			Tx_BuyPanel_DescrItem.text = string.Empty + Go_NowItem.GetComponent<MedicalEquip_Scripts> ().Descript_Medic;
			Im_BuyPanel_EquipIcon.sprite = Go_NowItem.GetComponent<MedicalEquip_Scripts> ().Icon_Medical;
			Im_BuyPanel_EquipIcon.enabled = true;
			StatDescript.SetActive (true);
			break;
		case "Art":
			CostNowItem = Go_NowItem.GetComponent<Artifact_Scripts> ().Price_Art;
			Tx_BuyPanel_NameItem.text = string.Empty + Go_NowItem.GetComponent<Artifact_Scripts> ().Name_Art;
			Tx_BuyPanel_DescrItem.text = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[56] + Go_NowItem.GetComponent<Artifact_Scripts> ().ClassArt;
			Im_BuyPanel_EquipIcon.sprite = Go_NowItem.GetComponent<Artifact_Scripts> ().IconArt;
			Im_BuyPanel_EquipIcon.enabled = true;
			StatDescript.SetActive (true);
			break;
		case "Quest":
			CostNowItem = Go_NowItem.GetComponent<ItemQuest_Scripts> ().Cost;
			Tx_BuyPanel_NameItem.text = string.Empty + Go_NowItem.GetComponent<ItemQuest_Scripts> ().NameItem;
			Tx_BuyPanel_DescrItem.text = string.Empty;
			Im_BuyPanel_EquipIcon.sprite = Go_NowItem.GetComponent<ItemQuest_Scripts> ().IconItem;
			Im_BuyPanel_EquipIcon.enabled = true;
			StatDescript.SetActive (true);
			break;
		}
		if (NowItemGoldStatus == 1) {
			GoldMark.SetActive (true);
		} else {
			GoldMark.SetActive (false);
		}
		if (NowItem.GetComponent<Shop_Panel_Item_Scripts>().Invent_Player == false) {
			//При наличии скила, наценка за предметы.
			int Shrt = CostNowItem / 10 * MS.GetComponent<Main_Scripts> ().Skill;
			CostNowItem += Shrt;
		}
		Tx_BuyPanel_CostItem.text = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[51] + ": $ " + CostNowItem;
	}

	/// <summary>
	/// Shared end of a successful purchase: it keeps the old and new totals for the Update
	/// animation, deducts the price, hides the buy panel and repacks the player slots.
	/// </summary>
	void Buy_Trade_Complete(){
		LastMoney = MGC.GetComponent<Group_Scripts> ().Money;
		MGC.GetComponent<Group_Scripts>().Money -= CostNowItem;
		NewMoney = MGC.GetComponent<Group_Scripts>().Money;
		MoneyRefresh = true;
		Go_PanelBuy.SetActive(false);
		RefreshInvent_Player ();
	}

	public void Press_Buy(){
		// Set when the default branch finds a free inventory entry.
		bool BB = false;
		// Checks run in this order: gold status, then money, then the rules for each tag. Each
		// failure opens a message panel whose texts come from the save-load text table.
		if (NowItemGoldStatus == 0 || MS.GetComponent<Main_Scripts>().GoldStatus) {
			// A price equal to the current money is allowed and leaves 0.
			if (CostNowItem <= this.MGC.GetComponent<Group_Scripts> ().Money) {
				// The switch reads the selected slot's item, while the weapon level check reads
				// Go_NowItem, so both are expected to hold the same item.
				switch (NowItem.GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item.tag) {
				case "Weapon":
					if (SquadeInformer.GetComponent<Squade_Warrior> ().LevelSquade >= Go_NowItem.GetComponent<WeaponScripts> ().Level) {
						// Changing the weapon zeroes the squad's weapon upgrade values and sets
						// the new weapon index; Refresh_Weapon_Armore then applies the change.
						SquadeInformer.GetComponent<Squade_Warrior> ().UP_W_ASpeed = 0;
						SquadeInformer.GetComponent<Squade_Warrior> ().UP_W_Damage = 0;
						SquadeInformer.GetComponent<Squade_Warrior> ().UP_W_Range = 0;
						SquadeInformer.GetComponent<Squade_Warrior> ().Index_Weapon = NowItem.GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item.GetComponent<WeaponScripts> ().Wepaon_Index;
						SquadeInformer.GetComponent<Squade_Warrior> ().Refresh_Weapon_Armore ();
						Buy_Trade_Complete ();
					} else {
						string L = string.Empty;
						// Weapon levels 0 to 4 pick a text entry; any other level leaves L empty,
						// so the message then ends with entry 226 alone.
						switch (Go_NowItem.GetComponent<WeaponScripts> ().Level) {
						case 0:
							L = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[220];
							break;
						case 1:
							L = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[221];
							break;
						case 2:
							L = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[222];
							break;
						case 3:
							L = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[223];
							break;
						case 4:
							L = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[219];
							break;
						}
						GameObject Me = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
						Me.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
						Me.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[226] + L;
					}
					break;
				case "Armore":
					// Armour can only be changed while ArtHave is false; otherwise the message
					// uses entry 206.
					if (!SquadeInformer.GetComponent<Squade_Warrior> ().ArtHave) {
						SquadeInformer.GetComponent<Squade_Warrior> ().UP_A_Container = 0;
						SquadeInformer.GetComponent<Squade_Warrior> ().UP_A_Health = 0;
						SquadeInformer.GetComponent<Squade_Warrior> ().UP_A_RadResist = 0;
						SquadeInformer.GetComponent<Squade_Warrior> ().Index_Armore = NowItem.GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item.GetComponent<ArmoreScripts> ().Index_Armore;
						SquadeInformer.GetComponent<Squade_Warrior> ().Refresh_Weapon_Armore ();
						Buy_Trade_Complete ();
					} else {
						GameObject Me = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
						Me.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
						Me.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[206];
					}
					break;
				default:
					// The item goes into the first empty inventory entry, and setting A to 1000
					// ends the loop so only one entry is filled.
					for (int A = 0; A < SquadeInformer.GetComponent<Squade_Warrior> ().InventArray.Length; A++) {
						if (SquadeInformer.GetComponent<Squade_Warrior> ().InventArray [A] == null) {
							SquadeInformer.GetComponent<Squade_Warrior> ().InventArray [A] = NowItem.GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item;
							A = 1000;
							BB = true;
							Buy_Trade_Complete ();
						}
					}
					// No free inventory entry was found, so nothing was charged.
					if (!BB) {
						GameObject Me = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
						Me.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
						Me.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[57];
					}
					break;
				}
			} else {
				GameObject Me = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
				Me.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
				Me.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[52];
			}
		} else {
			GameObject Me = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
			// The gold-status failure panel gets its own flags and entry 195.
			Me.GetComponent<PanelMessage_Scripts> ().Silence = true;
			Me.GetComponent<PanelMessage_Scripts> ().Mis = false;
			Me.GetComponent<PanelMessage_Scripts> ().GoldShow = true;
			Me.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
			Me.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[195];
		}
	}

	public void Press_Trade(){
		// Weapons and armour can't be sold and get a message. Other items are paid at CostNowItem,
		// which Show_BuyPanel left without markup because the item came from the player's
		// inventory.
		if (NowItem.GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item.tag == "Weapon" || NowItem.GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item.tag == "Armore") {
			GameObject Me = Instantiate (MS.GetComponent<Main_Scripts> ().Prefab_Panl_Message, transform.position, Quaternion.identity) as GameObject;
			Me.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[53];
			Me.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = string.Empty + SVL.GetComponent<SaveLoadGame_Scr>().Event_Text[55];
		} else {
			LastMoney = MGC.GetComponent<Group_Scripts> ().Money;
			RefreshInvent_Player ();
			MGC.GetComponent<Group_Scripts>().Money += CostNowItem;
			// Money is kept between 0 and 150000; for example, 149900 plus 500 gives 150000.
			MGC.GetComponent<Group_Scripts>().Money = Mathf.Clamp(MGC.GetComponent<Group_Scripts>().Money, 0, 150000);
			NewMoney = MGC.GetComponent<Group_Scripts>().Money;
			MoneyRefresh = true;
			Go_PanelBuy.SetActive(false);
			// The entry is removed by the PlayerArrayItemIndex recorded during packing, then the
			// slot's reference is cleared and the slots are repacked.
			SquadeInformer.GetComponent<Squade_Warrior>().InventArray[NowItem.GetComponent<Shop_Panel_Item_Scripts>().PlayerArrayItemIndex] = null;
			NowItem.GetComponent<Shop_Panel_Item_Scripts> ().Go_My_Item = null;
			RefreshInvent_Player ();
		}
	}
}
