/*
 * Fills the player group's statistics panel each time it is enabled. References are found by tag
 * and name, and the group itself is Main_Scripts.MGC. Each count is shown with one Event_Text
 * entry when it is positive and another when it is zero. SendMeMyBase closes the war panel and
 * points the camera at the group's base.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanelScripts : MonoBehaviour 
{
	public Text t_NameGroup; 
	public Text t_MyMoney; 
	public Text t_ZahvatLocal; 
	public Text t_killenemy; 
	public Text t_BaseOnlocal; 
	public Text t_squadeonmap; 
	public Text killMoster; 
	public Text MisKomplete; 
	public Text blowlives; 
	public Text t_tile;
	GameObject MS; 
	GameObject MGC; 
	GameObject SaveLoader; 
	GameObject AllPanel; 
	public Image ic_Group; 
	public Image[] ic_Hero; 
	public Text[] Act_Stat; 
	/// <summary>
	/// Called again from OnEnable, because Unity runs OnEnable before Start on first activation.
	/// </summary>
	void Start()
	{
		SaveLoader = GameObject.FindWithTag("SaveLoadObject");
		AllPanel = GameObject.FindWithTag("AllPanel");
		MS = GameObject.Find ("MS");
		MGC = MS.GetComponent<Main_Scripts>().MGC;
	}
	
	public void SendMeMyBase()
	{
		AllPanel.GetComponent<WarPanel_Scripts>().Press_Close();
		// The camera follows the base transform until something else clears Follow.
		Camera.main.GetComponent<CameraScroller>().ObjectLook = MGC.GetComponent<Group_Scripts>().Base_Local.transform;
		Camera.main.GetComponent<CameraScroller>().Follow = true;
	}
	
	void OnEnable()
	{
		Start();
		// Uses icons 4 to 6, so MySquadeIcon needs at least seven entries.
		ic_Hero[0].sprite = MGC.GetComponent<Group_Scripts>().MySquadeIcon[4];
		ic_Hero[1].sprite = MGC.GetComponent<Group_Scripts>().MySquadeIcon[5];
		ic_Hero[2].sprite = MGC.GetComponent<Group_Scripts>().MySquadeIcon[6];
		// Act_Stat must be at least as long as MasterArray; a value outside 0 to 3 leaves its text
		// as it was.
		for(int i = 0; i < MGC.GetComponent<Group_Scripts>().MasterArray.Length; i++)
		{
			switch(MGC.GetComponent<Group_Scripts>().MasterArray[i])
			{
				case 0: Act_Stat[i].text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[118]; break; 
				case 1: Act_Stat[i].text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[34]; break; 
				case 2: Act_Stat[i].text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[35]; break; 
				case 3: Act_Stat[i].text = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[36]; break; 
			}
		}
		ic_Group.sprite = MGC.GetComponent<Group_Scripts>().MySmallIcon;
		t_tile.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[162];
		// Adds up every slot: counts {1, 2, 0, 1} show Event_Text[80] followed by ": 4", while all
		// zeros show Event_Text[17].
		int SquadeOnMap = 0; 
		for(int i = 0; i < MGC.GetComponent<Group_Scripts>().SquadeOnMapNowArray.Length; i++)
		{
			SquadeOnMap += MGC.GetComponent<Group_Scripts>().SquadeOnMapNowArray[i];
		}
		if(SquadeOnMap > 0){t_squadeonmap.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[80] + ": " + SquadeOnMap;}else {t_squadeonmap.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[17];}
		
		if(MGC.GetComponent<Group_Scripts>().KillMonster > 0){killMoster.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[112] + MGC.GetComponent<Group_Scripts>().KillMonster;}else {killMoster.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[113];}
		
		if(MS.GetComponent<Main_Scripts>().MisComplete > 0 ){MisKomplete.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[114] + MS.GetComponent<Main_Scripts>().MisComplete;}else{MisKomplete.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[115];}
		
		if(MS.GetComponent<Main_Scripts>().BlowLast > 0){blowlives.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[116] + MS.GetComponent<Main_Scripts>().BlowLast;}else{blowlives.text = SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[117];}
		
		t_NameGroup.text = "" + MS.GetComponent<Main_Scripts>().text_NameGroupThis;
		t_MyMoney.text = "" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[15] + MGC.GetComponent<Group_Scripts>().Money;
		// Negative values fall through to the zero text, just like 0.
		if(MGC.GetComponent<Group_Scripts>().Local > 0)		{t_ZahvatLocal.text = "" +SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[16] + MGC.GetComponent<Group_Scripts>().Local;	}	else{t_ZahvatLocal.text = "" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[21];}
		if(MGC.GetComponent<Group_Scripts>().Kill > 0)	{t_killenemy.text = ""	 + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[18] + MGC.GetComponent<Group_Scripts>().Kill;	}else {t_killenemy.text = "" + SaveLoader.GetComponent<SaveLoadGame_Scr>().Event_Text[58];}
	}
}
