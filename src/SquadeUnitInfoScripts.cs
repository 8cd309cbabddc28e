/*
 * Drives one entry in a squad-hiring list. It shows the squad's name, cost, build time and on-map
 * count, plus the player's gold, and lets the player queue the squad for creation. Values come
 * from the player's group object (MGC, reached through MS's Main_Scripts) and from weapon and
 * armour prefabs in the Items pack. Start looks these objects up and fills the text, and OnEnable
 * refreshes the gold and the create button each time the entry is shown. Buying puts this object
 * into the first empty slot of the CreaterSquade_Scr queue and deducts the cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class SquadeUnitInfoScripts : MonoBehaviour {

	public GameObject PanelInfo;
	public GameObject Squade_Prefab;
	public GameObject Creater_Panel;

	public Text Text_NameSquade;
	public Text Text_Cost;
	public Text Text_TemeCreate;
	public Text T_TopMoney;
	public Text t_But_Create;
	public Text t_Max;

	public int Index_Armore;
	public int Index_Weapon;
	public int Cost_Squade;
	public int IndexSquade;

	public float TimeToCreateSquade;
	public float squadeMoveSpeed;
	public int HP;
	public int AT;
	public int HPOLD;
	public int ActiveWarrior;

	public string NameSquade;
	public string DescrSquade;

	private GameObject MS;
	private GameObject MGC;
	private GameObject ItemsPack;

	//Мастер-класс управление
	public bool Master;
	/// <summary>
	/// Index into the group's MasterArray that holds this entry's state; it is read only when
	/// Master is true.
	/// </summary>
	public int MasterIndex;




	//Артифакты
	public int ArtFind_Skills;


	//Снаряга
	public GameObject[] InventSquade;

	void Start()
	{
		ItemsPack = GameObject.FindWithTag ("Items");
		MS = GameObject.Find ("MS");
		MGC = MS.GetComponent<Main_Scripts>().MGC;
		Refresh_Info ();
	}


	/// <summary>
	/// OnEnable can run before Start on first activation, so MGC may still be unset here; calling
	/// Start looks up the scene objects and fills the info text first.
	/// </summary>
	public void Refresh_Money_And_Checker () //Обновление цены за индивида и кол-ва золота сверху
	{
		if(MGC == null)
		{
			Start();
		}
		T_TopMoney.text = "$ " + MGC.GetComponent<Group_Scripts>().Money;
	}


	//Мастер класс проверка
	public void Refresh_MasterInfo()
	{
		if(Master)
		{
			// Value 0 leaves the create button usable, while 1, 2 and 3 disable it, each with its
			// own Event_Text caption. Any other value leaves the button unchanged.
			// Press_Create_Squade sets this slot to 3 after a purchase.
			switch (MGC.GetComponent<Group_Scripts>().MasterArray[MasterIndex])//Кнопки галочки
			{
			case 0:
				t_But_Create.transform.parent.GetComponent<Button>().interactable = true;
				t_But_Create.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[33];
				break;
			case 1:
				t_But_Create.transform.parent.GetComponent<Button>().interactable = false;
				t_But_Create.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[34];
				break;
			case 2:
				t_But_Create.transform.parent.GetComponent<Button>().interactable = false;
				t_But_Create.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[35];
				break;
			case 3:
				t_But_Create.transform.parent.GetComponent<Button>().interactable = false;
				t_But_Create.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[36];
				break;
			}
		}
		else
		{
			t_But_Create.transform.parent.GetComponent<Button>().interactable = true;
			t_But_Create.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[33];
		}

	}

	void OnEnable () //Обновление цены за индивида и кол-ва золота сверху
	{
		Refresh_Money_And_Checker ();
		Refresh_MasterInfo ();
	}

	public void Refresh_Info () //Обновление информации о каждом типе отряда
	{
		Index_Weapon = MGC.GetComponent<Group_Scripts> ().WeaponIndexSquade [IndexSquade];
		Index_Armore = MGC.GetComponent<Group_Scripts> ().ArmoreIndexSquade [IndexSquade];
		// HP is rebuilt from HPOLD on every call, so repeated refreshes never stack the armour
		// bonus; HPOLD 100 with HealthAdd 20 gives 120 each time.
		HP = HPOLD;
		HP += ItemsPack.GetComponent<ItemsScripts>().ArmoreArray[Index_Armore].GetComponent<ArmoreScripts>().HealthAdd;
		AT = ItemsPack.GetComponent<ItemsScripts>().WeaponArray[Index_Weapon].GetComponent<WeaponScripts>().Damage;
		Text_NameSquade.text = "" + NameSquade;
		Text_Cost.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[92] + Cost_Squade + " $";
		Text_TemeCreate.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[91] + TimeToCreateSquade;
		// Non-master entries show the on-map count against its limit, both read from the group's
		// arrays at IndexSquade.
		if(!Master)
		{
			t_Max.text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[110] 
				+ " " + MGC.GetComponent<Group_Scripts>().SquadeOnMapNowArray[IndexSquade]
				+ " " + MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[111]
				+ " " + MGC.GetComponent<Group_Scripts>().SquadeOnMapMaxArray[IndexSquade];
		}
	}
	public void Press_Create_Squade() //Создание отряда
	{
		// Buying needs enough gold and, for a master entry, MasterArray state 0.
		if (MGC.GetComponent<Group_Scripts> ().Money >= Cost_Squade && (!Master || MGC.GetComponent<Group_Scripts>().MasterArray[MasterIndex] == 0)) 
		{
			for (int i = 0; i < Creater_Panel.GetComponent<CreaterSquade_Scr>().WaitSquades.Length; i++) 
			{
				// A null slot in WaitSquades is free; the first one found receives this entry.
				if (Creater_Panel.GetComponent<CreaterSquade_Scr>().WaitSquades[i] == null)
				{
					MGC.GetComponent<Group_Scripts> ().Money -= Cost_Squade;
					Creater_Panel.GetComponent<CreaterSquade_Scr> ().WaitSquades [i] = this.gameObject;
					Creater_Panel.GetComponent<CreaterSquade_Scr> ().WaitSquades_Nulls [i].sprite = this.gameObject.GetComponent<Image>().sprite;
					Creater_Panel.GetComponent<CreaterSquade_Scr> ().Reload ();
					Creater_Panel.GetComponent<CreaterSquade_Scr> ().Press_Open_Creater();
					if(Master)
					{
						MGC.GetComponent<Group_Scripts>().MasterArray[MasterIndex] = 3;
					}
					// Pushing i past the array length ends the loop, so one press fills one slot.
					i = 100;
					Refresh_Money_And_Checker();
					Refresh_MasterInfo();
				}
			}
		} 
	}
	public void Press_OpenInfo_SquadE() //Открытие панели с информацией об этом отряде
	{
		// Group_Index 7 opens no panel. Otherwise the new panel is bound to this entry, and
		// timeScale 0 pauses time-driven updates.
		if (MGC.GetComponent<Group_Scripts> ().Group_Index != 7) 
		{
			GameObject PanelTm = Instantiate (MS.GetComponent<Main_Scripts>().InfoSquadePanel);
			PanelTm.GetComponent<SquadeUnitInfoPanel_Scripts>().SquadeInformer = this.gameObject;
			PanelTm.GetComponent<SquadeUnitInfoPanel_Scripts>().Reset();
			Time.timeScale = 0;
		}
	}
}
