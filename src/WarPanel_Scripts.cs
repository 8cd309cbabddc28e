/*
 * Drives a map screen whose five sub-panels (mission, squads, war, info, messages) are swapped by
 * the Press_ handlers. Each handler plays a sound, shows one panel, hides the other four, and then
 * rebuilds that panel's contents from scene objects. Start must run first: it resolves MS, MGC and
 * SlO, fills labels from SaveLoadGame_Scr.Event_Text, and shows the warning messages queued in
 * PlayerPrefs under "Wmes_<n>" keys, which WarriorScripts writes. Press_Close plays the "Close"
 * animation and sets time scale back to 1. DesroyThis then removes the whole panel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarPanel_Scripts : MonoBehaviour
{

	public GameObject MapThis;
	public GameObject Panel_Mission;
	public GameObject SubPanel_Troop;
	public GameObject SubPanel_Control;
	public GameObject SubPanel_Base;
	public GameObject ContentSquades;
	public GameObject Panel_Squades;
	public GameObject War_Panel;
	public GameObject Info_Panel;
	public GameObject Mes_Panel;

	int MischeckIndex = 0;

	public GameObject Prefab_SquadePoint;
	/// <summary>
	/// Total slot count of the three mission location arrays, nulls included; Press_Show_MisPanel
	/// recomputes it on every call.
	/// </summary>
	int Alllocal = 0;
	/// <summary>
	/// Starts equal to Alllocal and drops by one for each listed location not controlled by the
	/// player. For example, with 3+2+1 slots and 4 such locations, it ends at 2.
	/// </summary>
	int ZahLocal = 0;

	public Text t_stat;
	public Text t_MP_title;
	public Text t_MP_TroopsTitle;
	public Text t_MP_ControlTitle;
	public Text t_MP_Basetitle;
	public Text t_title_SquadePanel;
	public Text t_mp_title_war;
	public Text t_mp_title_enemy;
	public Text t_But_Mis;
	public Text t_but_squade;
	public Text t_but_war;
	public Text t_But_exit;
	public Text[] t_TroopsMis_Array; 
	public Text[] t_ControlMis_Array; 
	public Text[] t_BaseMis_Array; 
	public GameObject[] ArrayGroupEnemyonWar;
	public GameObject LastLine;
	public GameObject[] MesWarningArray;
	public GameObject PrefMes;
	GameObject LastMes;
	/// <summary>
	/// Running vertical offset used to stack the control and base sub-panels below the rows written
	/// above them.
	/// </summary>
	public float LastYPos = 0;

	public AudioClip ac_change_Panel;
	public AudioClip ac_showonmap;

	/// <summary>
	/// MS, MGC and SlO are looked up in Start, so every handler relies on Start having run.
	/// </summary>
	public GameObject MS;
	public GameObject MGC;
	public GameObject SlO;

	public void Press_Show_MinonMap()
	{
		// With no target location set, the button does nothing and the panel stays open.
		if (MS.GetComponent<Main_Scripts>().TargetLocal != null)
		{
			MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot (ac_showonmap);
			// The main camera follows the target location, and then the panel closes through the
			// same path as the exit button.
			Camera.main.GetComponent<CameraScroller>().ObjectLook = MS.GetComponent<Main_Scripts>().TargetLocal.transform;
			Camera.main.GetComponent<CameraScroller>().Follow=true;
			Press_Close ();
		}
	}
	public void Press_Close()
	{
		gameObject.GetComponent<Animator>().Play("Close");
		// Time scale is set back to normal speed whatever its value was while the panel was open.
		Time.timeScale = 1;
		MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot (ac_change_Panel);
	}
	
	//affter close
	public void DesroyThis()
	{
		// Destroys the whole panel GameObject, so nothing held by these fields survives into the
		// next opening.
		Destroy (this.gameObject);
	}
	public void Start()
	{
		MapThis = GameObject.FindWithTag ("GlobalMap");
		MS = GameObject.Find ("MS");
		// Must follow the MS lookup. The player's group object is found by name as the group
		// prefix followed by "_GC", the same naming the war panel uses for enemy groups.
		MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis_Pref + "_GC");
		SlO = MS.GetComponent<Main_Scripts>().Save_Loader;
		//info label
		t_stat.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[227];

		t_MP_title.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[93];

		t_MP_TroopsTitle.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[94];

		t_MP_ControlTitle.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[96];

		t_MP_Basetitle.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[97];

		t_But_Mis.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[10];

		t_but_squade.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[80];
		
		t_but_war.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[81];
		
		t_But_exit.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[82];
		
		t_title_SquadePanel.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[84];
		
		t_mp_title_war.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[85];
		
		t_mp_title_enemy.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text[86];

		//messages

		for (int i=0; i<MesWarningArray.Length; i++) {
			if(PlayerPrefs.HasKey("Wmes_"+i))
			{
				GameObject NewMes=Instantiate(PrefMes,new Vector2(PrefMes.transform.position.x,PrefMes.transform.position.y-i*40),Quaternion.identity) as GameObject;
				NewMes.transform.SetParent(PrefMes.transform.parent);
				NewMes.transform.localScale=new Vector2(1,1);
				NewMes.SetActive(true);
				NewMes.transform.FindChild("txt").GetComponent<Text>().text=PlayerPrefs.GetString("Wmes_"+i);
				PlayerPrefs.DeleteKey("Wmes_"+i);
			}
		}
		// Resetting the counter makes the next queued warning be written again from key "Wmes_0".
		MS.GetComponent<Main_Scripts>().MesCount = 0;
		MS.GetComponent<Main_Scripts>().ResMesCountInfo ();
	}


	public void Press_InfoPanel()
	{

		MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot (ac_change_Panel);
		
		Info_Panel.SetActive (true);
		War_Panel.SetActive (false);
		Panel_Squades.SetActive (false);
		Panel_Mission.SetActive (false);
		Mes_Panel.SetActive (false);
	}
	public void Press_Show_WarPanel()
	{
		MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot (ac_change_Panel);
		
		War_Panel.SetActive (true);
		Panel_Squades.SetActive (false);
		Panel_Mission.SetActive (false);
		Info_Panel.SetActive (false);
		Mes_Panel.SetActive (false);

		// Each "Local" object with a non-empty BaseGroup other than the player's group fills the
		// next ArrayGroupEnemyonWar slot. The single & evaluates both comparisons.
		GameObject[] TroopsMap=GameObject.FindGameObjectsWithTag ("Local");
		int index=0;
		for(int i=0;i<TroopsMap.Length;i++)
		{
			if((TroopsMap[i].GetComponent<Local_Scripts>().BaseGroup!=string.Empty)&(TroopsMap[i].GetComponent<Local_Scripts>().BaseGroup!=MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref))
			{
				ArrayGroupEnemyonWar[index].SetActive(true);
				// The owning group's object is found by BaseGroup + "_GC".
				GameObject GCGroup=GameObject.Find(TroopsMap[i].GetComponent<Local_Scripts>().BaseGroup+"_GC");
				ArrayGroupEnemyonWar[index].GetComponent<Image>().sprite=GCGroup.GetComponent<Group_Scripts>().MySmallIcon;
				ArrayGroupEnemyonWar[index].transform.FindChild("TNG").GetComponent<Text>().text=GCGroup.GetComponent<Group_Scripts>().Group_Name_Text;
				ArrayGroupEnemyonWar[index].transform.FindChild("TNB").GetComponent<Text>().text=GCGroup.GetComponent<Group_Scripts>().Base_Local.GetComponent<Local_Scripts>().NameLocal;
				int CountTroops=0;
				CountTroops+=GCGroup.GetComponent<Group_Scripts>().SquadeOnMapNowArray[0];
				CountTroops+=GCGroup.GetComponent<Group_Scripts>().SquadeOnMapNowArray[1];
				CountTroops+=GCGroup.GetComponent<Group_Scripts>().SquadeOnMapNowArray[2];
				CountTroops+=GCGroup.GetComponent<Group_Scripts>().SquadeOnMapNowArray[3];
				// The slider is the group's Local value times the sum of the first four
				// SquadeOnMapNowArray entries. For example, Local 0.5 with entries 2, 1, 0 and 3
				// gives 0.5 × 6 = 3.
				ArrayGroupEnemyonWar[index].transform.FindChild("GS").gameObject.GetComponent<Slider>().value=(GCGroup.GetComponent<Group_Scripts>().Local*CountTroops);
				index++;
			}
		}
	}
	public void Press_Show_SquadesPanel()
	{
		MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot (ac_change_Panel);
		Panel_Squades.SetActive (true);
		Panel_Mission.SetActive (false);
		War_Panel.SetActive (false);
		Info_Panel.SetActive (false);
		Mes_Panel.SetActive (false);
		// Objects tagged "SquadeInfoDelleted" are destroyed before the list is rebuilt. The first
		// lookup only skips the array search when none exist.
		GameObject SquadeList = GameObject.FindGameObjectWithTag ("SquadeInfoDelleted"); 
		if (SquadeList != null) {
						GameObject[] WarriorSquad = GameObject.FindGameObjectsWithTag ("SquadeInfoDelleted");
						for (int i=0; i < WarriorSquad.Length; i++) {
								Destroy (WarriorSquad [i]);
						}
		} 
		// Scrolls the list content back to its top before new rows are added.
		ContentSquades.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
		GameObject[] WarriorArray = GameObject.FindGameObjectsWithTag ("Squade");

		// The first row sits at -30 and each later row 70 lower: -30, -100, -170.
		float ClickPos = -30;

		for (int i=0; i < WarriorArray.Length; i++) {
						// Only squads whose Group_Pref matches the player's group prefix get a
						// row.
						if (MS.GetComponent<Main_Scripts> ().text_NameGroupThis_Pref == WarriorArray [i].GetComponent<Squade_Warrior> ().Group_Pref) {
								GameObject NewPoint = Instantiate (Prefab_SquadePoint, new Vector2 (5, ClickPos), Quaternion.identity) as GameObject;
								NewPoint.transform.SetParent (ContentSquades.transform);
								NewPoint.transform.localScale = new Vector2 (1, 1);
								NewPoint.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (5, ClickPos);
								// Anchors and pivot are pinned to the top-left, so the row's
								// anchored position is measured down from the content's top-left
								// corner.
								NewPoint.GetComponent<RectTransform> ().anchorMax = new Vector2 (0, 1);
								NewPoint.GetComponent<RectTransform> ().anchorMin = new Vector2 (0, 1);
								NewPoint.GetComponent<RectTransform> ().pivot = new Vector2 (0, 1);
								NewPoint.GetComponent<PDA_Squade_Scripts> ().MainPanelPDA = this.gameObject;
								NewPoint.GetComponent<PDA_Squade_Scripts> ().ThisSquadePfb = WarriorArray [i];
								// The icon is chosen from the player group's MySquadeIcon by the
								// squad's Index_Squade, so that index must be within the array.
								NewPoint.GetComponent<PDA_Squade_Scripts> ().I_Icon_Squade.sprite = MGC.GetComponent<Group_Scripts> ().MySquadeIcon [WarriorArray [i].GetComponent<Squade_Warrior> ().Index_Squade];
								NewPoint.GetComponent<PDA_Squade_Scripts> ().T_Name_Squade.text = MGC.GetComponent<Group_Scripts> ().Group_Name_Text;
								//squade state
								if (WarriorArray [i].GetComponent<Squade_Warrior> ().Health < WarriorArray [i].GetComponent<Squade_Warrior> ().OldHealth || WarriorArray [i].GetComponent<Squade_Warrior> ().Radiation > 0 || WarriorArray [i].GetComponent<Squade_Warrior> ().Hunger > 75) {
										// Event_Text[88] is shown when health is below OldHealth,
										// radiation is above zero, or hunger is above 75.
										// Otherwise Event_Text[87] is shown.
										NewPoint.GetComponent<PDA_Squade_Scripts> ().t_sost_squade.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text [88];
								} else {
										NewPoint.GetComponent<PDA_Squade_Scripts> ().t_sost_squade.text = SlO.GetComponent<SaveLoadGame_Scr> ().Event_Text [87];
								}

								NewPoint.GetComponent<PDA_Squade_Scripts> ().t_class_squade.text = WarriorArray [i].GetComponent<Squade_Warrior> ().Squade_Classs;
								ClickPos -= 70;
						}
				}
	}

	public void Press_Show_MisPanel()
	{
		MS.GetComponent<Main_Scripts>().E_SX.PlayOneShot (ac_change_Panel);
		Panel_Mission.SetActive (true);
		Panel_Squades.SetActive (false);
		War_Panel.SetActive (false);
		Info_Panel.SetActive (false);
		Mes_Panel.SetActive (false);
		
		// Reset on every opening so the totals do not accumulate across calls.
		Alllocal = 0;
		
		Alllocal += MapThis.GetComponent<MapMisPfb_scripts> ().Local_Troops.Length;
		Alllocal += MapThis.GetComponent<MapMisPfb_scripts> ().Local_Control.Length;
		Alllocal += MapThis.GetComponent<MapMisPfb_scripts> ().Local_Base.Length;
		ZahLocal = Alllocal;

		// All row texts are blanked first, so rows left unused by this pass show nothing.
		for (int i=0; i<t_TroopsMis_Array.Length; i++) {
			t_TroopsMis_Array [i].text = string.Empty;
		}
		for (int i=0; i<t_ControlMis_Array.Length; i++) {
			t_ControlMis_Array [i].text = string.Empty;
		}
		for (int i=0; i<t_BaseMis_Array.Length; i++) {
			t_BaseMis_Array [i].text = string.Empty;
		}
		// Layout starts at -85 and each troop row moves it 25 lower. The control sub-panel goes
		// there, with 50 more below it. For example, two troop rows give -135 for the control
		// header and -185 below it.
		LastYPos = -85;
		
		// c is the next free troop row. It advances only when a row is filled, so skipped
		// locations leave no gaps.
		int c=0;
		for (int i=0; i < MapThis.GetComponent<MapMisPfb_scripts>().Local_Troops.Length; i++) {
			
			if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Troops[i]!=null)
			{
				// Only locations not controlled by the player are listed; c counts them, and any
				// beyond the length of t_TroopsMis_Array gets no row.
				if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Troops[i].GetComponent<Local_Scripts>().ControlPref!=MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref)
				{
					if(c<t_TroopsMis_Array.Length)
					{
					//troops
					t_TroopsMis_Array [c].text =SlO.GetComponent<SaveLoadGame_Scr>().Event_Text[89] + MapThis.GetComponent<MapMisPfb_scripts> ().Local_Troops [i].GetComponent<Local_Scripts> ().NameLocal;
					LastYPos-=25;
					t_TroopsMis_Array [c].GetComponent<PDA_Mission_Scripts>().Mylocal = MapThis.GetComponent<MapMisPfb_scripts> ().Local_Troops [i].gameObject;
					// The row for the current target location has its "Sel" child switched on.
					if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Troops[i]==MS.GetComponent<Main_Scripts>().TargetLocal)
					{
						t_TroopsMis_Array [c].transform.FindChild("Sel").gameObject.SetActive(true);
					}
					c++;
					}
					// Counted even when no row was left to show the location.
					ZahLocal--;
				}
			}
		}

		//controll
		SubPanel_Control.GetComponent<RectTransform>().anchoredPosition=new Vector2(SubPanel_Control.GetComponent<RectTransform>().anchoredPosition.x,LastYPos);
		// Gap below the control sub-panel header before its rows start.
		LastYPos-=50;
		int y=0;
		for(int c1=0;c1<MapThis.GetComponent<MapMisPfb_scripts>().Local_Control.Length;c1++)
		{
			
			if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Control[c1]!=null)
			{
				if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Control[c1].GetComponent<Local_Scripts>().ControlPref!=MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref)
				{
					// y stops at the array length; any further location gets no row.
					if(y<t_ControlMis_Array.Length)
					{
					t_ControlMis_Array[y].text=SlO.GetComponent<SaveLoadGame_Scr>().Event_Text[89]+MapThis.GetComponent<MapMisPfb_scripts>().Local_Control [c1].GetComponent<Local_Scripts>().NameLocal;
					t_ControlMis_Array[y].GetComponent<PDA_Mission_Scripts>().Mylocal=MapThis.GetComponent<MapMisPfb_scripts>().Local_Control [c1].gameObject;
					LastYPos-=25;
					if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Control[c1]==MS.GetComponent<Main_Scripts>().TargetLocal)
					{
						t_ControlMis_Array [y].transform.FindChild("Sel").gameObject.SetActive(true);
					}
					y++;
					}
					ZahLocal--;
				}
			}
		}

		// The base sub-panel is placed after all control rows have moved LastYPos down.
		SubPanel_Base.GetComponent<RectTransform>().anchoredPosition=new Vector2(SubPanel_Base.GetComponent<RectTransform>().anchoredPosition.x,LastYPos);
		LastYPos-=50;
		// g works like c and y. Base rows do not move LastYPos because nothing is placed below
		// them.
		int g=0;
		for(int c2=0;c2<MapThis.GetComponent<MapMisPfb_scripts>().Local_Base.Length;c2++)
		{
			
			if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Base[c2]!=null)
			{
				if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Base[c2].GetComponent<Local_Scripts>().ControlPref!=MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref)
				{
					if(g<t_BaseMis_Array.Length)
					{
					t_BaseMis_Array[g].text=SlO.GetComponent<SaveLoadGame_Scr>().Event_Text[89]+MapThis.GetComponent<MapMisPfb_scripts>().Local_Base [c2].GetComponent<Local_Scripts>().NameLocal;
					t_BaseMis_Array[g].GetComponent<PDA_Mission_Scripts>().Mylocal=MapThis.GetComponent<MapMisPfb_scripts>().Local_Base [c2].gameObject;
					if(MapThis.GetComponent<MapMisPfb_scripts>().Local_Base[c2]==MS.GetComponent<Main_Scripts>().TargetLocal)
					{
						t_BaseMis_Array [g].transform.FindChild("Sel").gameObject.SetActive(true);
					}
					g++;
					}
					ZahLocal--;
				}
			}
		}
	}
}
