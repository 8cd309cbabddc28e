/*
 * Runs the in-game mini menu. Each Press_ method sets the animator's Open flag and records which
 * panel it opened in OpenPanel. Show_Panel and Hide_Panel then activate or deactivate that
 * recorded panel, so a Press_ call must come first. Press_Mission also fills the mission panel
 * with capture progress and the current mission's details. The time buttons pause, resume or
 * toggle the game through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class GP_Minipanel_Scripts : MonoBehaviour {
public GameObject surgeblock;
public GameObject PanelNewquade, PanelOption, Panel_InfoGame, Panel_UnitGame, Panel_RelativeGame, Panel_ResoucesGame,Panel_MissionGame, Panel_MenuGame,ContentUnit;
/// <summary>
/// Stays null until some Press_ method runs, and Show_Panel and Hide_Panel depend on it being set.
/// </summary>
private GameObject OpenPanel;
public GameObject[] GroupPanel;
	GameObject MS;
	GameObject MGC;

	public Text t_CompleteMis, t_MissionName, t_MisDesctiption, t_RewardMonet, t_LocalMission, t_ZahvatLocalProcess,t_ZahvatZoneProces,t_namelocalonzahvat;
	public Slider SliderZahvaTLocal,SliderZahvat_Zone;
public void timeOf()
{
// A timeScale of 0 stops scaled time; timeOnn sets it back to normal speed.
Time.timeScale = 0;
}
public void timeOnn()
{
Time.timeScale = 1;
}

	public void Press_Mission()
	{
		this.gameObject.GetComponent<Animator> ().SetBool ("Open", true);


				OpenPanel = Panel_MissionGame;
			// Looks up MS and the player's group each time, so the panel reflects the current
			// state.
			MS = GameObject.Find("MS");
			MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);

			// Point progress is measured against all Local-tagged points, and zone progress
			// against a fixed 18 sectors; for example, 4 held points of 12 shows "4 of 12".
			SliderZahvaTLocal.maxValue = MS.GetComponent<GP_MissionMain_Scripts>().Locals.Length;
			SliderZahvaTLocal.value = MGC.GetComponent<GP_Group_Scripts>().ZahvatPosition;
		SliderZahvat_Zone.maxValue = 18;
		SliderZahvat_Zone.value = MS.GetComponent<Main_Scripts>().mapcontrol;
		t_ZahvatLocalProcess.text = "Захваченно локаций: "+MGC.GetComponent<GP_Group_Scripts>().ZahvatPosition+" из "+SliderZahvaTLocal.maxValue;
		t_ZahvatZoneProces.text = "Захваченно секторов Зоны: "+SliderZahvat_Zone.value+" из "+SliderZahvat_Zone.maxValue;
		t_namelocalonzahvat.text = "Захват локации : "+MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<GP_SaveLoad_scripts>().NameMapLoad;
		t_CompleteMis.text = "Выполнено заданий: "+MS.GetComponent<GP_MissionMain_Scripts>().CompleteMission+"   Проваленно заданий "+MS.GetComponent<GP_MissionMain_Scripts>().DefeatedMission;

		// An empty NameMisson means there is no active mission, so every field shows a
		// placeholder.
		if(MS.GetComponent<GP_MissionMain_Scripts>().NameMisson != string.Empty)
		{
			t_MissionName.text =""+MS.GetComponent<GP_MissionMain_Scripts>().NameMisson;
			t_MisDesctiption.text = ""+MS.GetComponent<GP_MissionMain_Scripts>().DecriptionMission;
			t_RewardMonet.text = "Награда за выполнение: "+MS.GetComponent<GP_MissionMain_Scripts>().RewardMoney;

		if(MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget != string.Empty)
		{
			t_LocalMission.text = "Задание на локации: "+MS.GetComponent<GP_MissionMain_Scripts>().LocalMissionTarget;
		}
		else
		{
		// Clears the location line so text from an earlier mission does not linger.
		t_LocalMission.text = string.Empty;
		}
		}
		else
		{
		t_MissionName.text = "Нет задания";
		t_LocalMission.text = "---";
		t_MisDesctiption.text = "---";
		t_RewardMonet.text = "---";
		}
	}

public void PressButon_ShowMessage()
{

}

	public void Press_Info()
	{
		this.gameObject.GetComponent<Animator> ().SetBool ("Open", true);
		OpenPanel = Panel_InfoGame;
	}
	public void Press_Unit()
	{
	// Moves the unit list back to its starting position each time the panel opens.
	ContentUnit.GetComponent<RectTransform> ().anchoredPosition = new Vector2(0,0);
		this.gameObject.GetComponent<Animator> ().SetBool ("Open", true);
		OpenPanel = Panel_UnitGame;
	}
	public void Press_Relative()
	{
		this.gameObject.GetComponent<Animator> ().SetBool ("Open", true);
		OpenPanel = Panel_RelativeGame;
	}
	public void Press_Resources()
	{
		this.gameObject.GetComponent<Animator> ().SetBool ("Open", true);
		OpenPanel = Panel_ResoucesGame;
	}
	public void Press_Menu()
	{
		this.gameObject.GetComponent<Animator> ().SetBool ("Open", true);
		OpenPanel = Panel_MenuGame;
// The surge block is shown whenever a Surge-tagged object exists, and this method never hides it.
if((GameObject.FindWithTag ("Surge"))!=null)
{
surgeblock.SetActive(true);
}
	}
public void Press_Pause()
	{

	// Toggles between paused and normal speed; any nonzero scale counts as running and is set to
	// 0.
	if(Time.timeScale == 0)
	{
	Time.timeScale = 1;
	}
	else
	{
	Time.timeScale = 0;
	}
	}


	public void Show_Panel()
	{
OpenPanel.SetActive(true);
	}

	public void Hide_Panel()
	{
OpenPanel.SetActive(false);
	}

	public void Press_ClosePanel()
	{
		this.gameObject.GetComponent<Animator> ().SetBool ("Open", false);
	}
}
