/*
 * One armour offer in the trader's list. OnEnable writes its icon, name, health bonus, armour and
 * price into the UI each time the item is shown. The buy button passes this object to the trader
 * panel, which reads Cost, AddHealth, Armore and ThisArmorClass from it and stores it as the
 * warrior's MyarmorePFB.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_TraderArmoreItem_Scripts : MonoBehaviour {

	public GameObject TradePanel;
	public GameObject BuyArmorePanel;
	public GameObject PanelNoLevel;
	private GameObject MS;
	private GameObject MGC;

	public Sprite IconArmore;

	public int AddHealth;
	public int Armore;
	public int Cost;
	public int ThisArmorClass;
	public int NeedLevelSquade;
	public string NameArmore = "Armore";

	public Text t_NameArmore;
	public Text t_Addhealth;
	public Text t_Armore;
	public Text t_Cost;
	public Image i_IconArmore;


	// Use this for initialization
	void Start () 
	{
		MS = GameObject.Find ("MS");
		MGC =  GameObject.Find (MS.GetComponent <Main_Scripts> ().text_NameGroupThis);
	}
	
	 void OnEnable () 
	{
			i_IconArmore.sprite = IconArmore;
			t_NameArmore.text = "" + NameArmore;
			t_Addhealth.text = "Здоровье бойца: +" + AddHealth;
			t_Armore.text = "Пулестойкость: " + Armore;
			t_Cost.text = "Цена: "  + Cost;
	}

	public void PressToArmoreBuy ()
	{
		// ArmoreCheckIT must be set before PressBuyArmore runs, because the purchase reads the
		// price and every stat from it.
		TradePanel.GetComponent <GP_TraderPanel_Scripts> ().ArmoreCheckIT = this.gameObject;
		TradePanel.GetComponent <GP_TraderPanel_Scripts> ().PressBuyArmore ();
	}
}
