/*
 * Fills the opening panel once per scene. The skill line comes from the Spec_name elements in the
 * save loader's WG_Text XML, and the title, leader and base lines come from Main_Scripts and the
 * localised Event_Text table. Every location whose BaseGroup belongs to another group is listed as
 * an enemy. PressGO starts the closing animation, and Destr removes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;

public class HelloPanel_scripts : MonoBehaviour 
{
	public Text t_Title; 
	public Text t_leader; 
	public Text t_Base; 
	public Text t_Enemy; 
	public Text	t_button_Go; 
	public Text t_skill_title; 
	public Text skillText; 
	public Text t_entitle; 
	
	GameObject MS; 
	GameObject MGC; 
	GameObject SLV; 
	
	XmlTextReader reader; 
	public TextAsset WG_Text; 

	public void RefreshPanel()
	{
		MS = GameObject.Find ("MS");
		MGC = MS.GetComponent<Main_Scripts>().MGC;
		SLV = MS.GetComponent<Main_Scripts>().Save_Loader.gameObject;
		WG_Text = SLV.GetComponent<SaveLoadGame_Scr>().WG_Text;
		// With MonolithBlock, Spec_0 of every Spec_name node is appended; otherwise Spec_1 is
		// assigned, so only the last match remains.
		if(MGC.GetComponent<Group_Scripts>().MonolithBlock)
		{
			reader = new XmlTextReader( new StringReader(WG_Text.text));
			while(reader.Read()) 
			{
				if(reader.Name == "Spec_name")
				{
					skillText.text += reader.GetAttribute("Spec_0");	
				}
			}
		}
		else 
		{
			reader = new XmlTextReader( new StringReader(WG_Text.text));
			while(reader.Read()) 
			{
				if(reader.Name == "Spec_name")
				{
					skillText.text = reader.GetAttribute("Spec_1");	
				}
			}
		}
		t_Title.text = "WAR GROUPS 3 - " + MS.GetComponent<Main_Scripts>().text_NameGroupThis + " / " + MS.GetComponent<Main_Scripts>().text_NameLocalThis;	
		t_leader.text =  SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[125] + MS.GetComponent<Main_Scripts>().text_NameGroupThis + "."; 
		t_Base.text =  SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[126] + MGC.GetComponent<Group_Scripts>().Base_Local.GetComponent<Local_Scripts>().NameLocal; 
		t_button_Go.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[6];
		t_skill_title.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[131];
		t_entitle.text = SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[129];
		// t_Enemy is appended to, so a second RefreshPanel call would list each enemy twice.
		GameObject[] LocsPanel = GameObject.FindGameObjectsWithTag("Local");
		for(int i = 0; i < LocsPanel.Length; i ++)
		{
			// Skips locations with no base group and locations owned by the player's own group
			// prefix.
			if(LocsPanel[i].GetComponent<Local_Scripts>().BaseGroup != string.Empty && LocsPanel[i].GetComponent<Local_Scripts>().BaseGroup != MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref)
			{
				t_Enemy.text += LocsPanel[i].GetComponent<Local_Scripts>().ControlName + SLV.GetComponent<SaveLoadGame_Scr>().Event_Text[135] +  LocsPanel[i].GetComponent<Local_Scripts>().NameLocal + " \n"; 
			}
		}
	}
	
	public void PressGO()
	{
		GetComponent<Animator>().Play("CloseHP");
	}
	
	
	public void Destr()
	{
		Destroy(this.gameObject);
	}
}
