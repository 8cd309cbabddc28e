/*
 * Drives a dialogue panel for talking to another faction (TGK) on behalf of the player's own
 * faction (MGC). Refresh_Panel must run first: it looks up MS and MGC and picks the friendly,
 * hostile or no-contact button set from the target's relation value toward the player's faction.
 * Each button handler re-parses the GT_TextGroupsComm XML to pick one of four random reply lines,
 * then swaps which sub-panels are visible. Some handlers also change shared game state: money,
 * relation values, or the target faction's war or peace status.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class GP_Info_GroupsPanel_Scripts : MonoBehaviour
{
	/// <summary>
	/// Shared by every handler and replaced with a fresh parser over the whole text asset on each
	/// use, so no read position carries over between calls.
	/// </summary>
	private XmlTextReader reader;

	public TextAsset GT_TextGroupsComm;

	public Text NameGroups;

	public Text TextstatGroups;

	public Text Text_answer;

	public Image Icon_group;

	/// <summary>
	/// The faction being talked to; it is assigned from outside, and Refresh_Panel does nothing
	/// while it is null.
	/// </summary>
	public GameObject TGK;

	public GameObject Panel_Say_Frend;

	public GameObject Panel_Say_Enemy;

	public GameObject Panel_Say_NoContact;

	public GameObject F_Main;

	public GameObject F_Relative;

	public GameObject F_SureWar;

	public GameObject F_Help;

	public GameObject F_Help_Thanks;

	public GameObject F_Help_By;

	public GameObject E_Main;

	public GameObject E_EndWar;

	public GameObject E_SurePeach;

	/// <summary>
	/// Set only in Refresh_Panel, so any handler that reads MGC or MS fails until the panel has
	/// been refreshed once.
	/// </summary>
	private GameObject MGC;

	private GameObject MS;

	public void Press_HelpNeed()
	{
		// Every node named Group_Comm_Hello overwrites the answer with the attribute for the
		// prefix plus a random suffix; Random.Range(0, 4) on ints yields 0 to 3, so the XML needs
		// attributes ending _0 through _3.
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_HeedHelp_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Help.SetActive(value: true);
		F_Main.SetActive(value: false);
	}

	/// <summary>
	/// Grants aid only when all three limits hold, e.g. money 800, one squad and 3+2+0+4 = 9 units
	/// succeeds, while any one of 1000 money, 2 squads or 10 units refuses.
	/// </summary>
	public void Press_HelpNeed_Money()
	{
		int UnitCount = 0;
		// Only the first four entries of AllUnitArray count, so the array must hold at least four
		// items that each have GP_Unit_Class_Scripts.
		UnitCount += MS.GetComponent<Main_Scripts>().AllUnitArray[0].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol;
		UnitCount += MS.GetComponent<Main_Scripts>().AllUnitArray[1].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol;
		UnitCount += MS.GetComponent<Main_Scripts>().AllUnitArray[2].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol;
		UnitCount += MS.GetComponent<Main_Scripts>().AllUnitArray[3].GetComponent<GP_Unit_Class_Scripts>().Unit_Kol;
		if (MGC.GetComponent<GP_Group_Scripts>().Money < 1000 && MGC.GetComponent<GP_Group_Scripts>().SquadeOnMap < 2 && UnitCount < 10)
		{
			reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
			while (reader.Read())
			{
				if (reader.Name == "Group_Comm_Hello")
				{
					Text_answer.text = reader.GetAttribute("GC_YesMoney_" + UnityEngine.Random.Range(0, 4));
				}
			}
			// The integer overload excludes the upper bound, so the grant is 2500 to 4999.
			int HelpMoney = UnityEngine.Random.Range(2500, 5000);
			MGC.GetComponent<GP_Group_Scripts>().Money += HelpMoney;
			// Spawns a short-lived notice at this panel's position showing the amount just added.
			GameObject gameObject = UnityEngine.Object.Instantiate(MS.GetComponent<Main_Scripts>().SmallMesPrefb, base.transform.position, Quaternion.identity) as GameObject;
			gameObject.GetComponent<GP_SmallMessage>().ThisMessText.text = "Получена помощ: " + HelpMoney + " Rub";
			F_Help_Thanks.SetActive(value: true);
			F_Help.SetActive(value: false);
		}
		else
		{
			reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
			while (reader.Read())
			{
				if (reader.Name == "Group_Comm_Hello")
				{
					Text_answer.text = reader.GetAttribute("GC_NoMoney_" + UnityEngine.Random.Range(0, 4));
				}
			}
			F_Help_By.SetActive(value: true);
			F_Help.SetActive(value: false);
		}
	}

	/// <summary>
	/// Declining or finishing the help flow returns to the main friendly view and hides every help
	/// sub-panel, whichever one was open.
	/// </summary>
	public void Press_Help_NoNeed()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_HelpAbort_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Help.SetActive(value: false);
		F_Main.SetActive(value: true);
		F_Help_By.SetActive(value: false);
		F_Help_Thanks.SetActive(value: false);
	}

	public void Press_Help_Thanks()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_HelpDone_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Help.SetActive(value: false);
		F_Main.SetActive(value: true);
		F_Help_By.SetActive(value: false);
		F_Help_Thanks.SetActive(value: false);
	}

	public void War()
	{
		TGK.GetComponent<GP_Group_Scripts>().GoEnemy();
	}

	/// <summary>
	/// Sets both directions of the relation to 2500, which is well above the -2500 hostility
	/// cut-off in Refresh_Panel, so the next refresh shows the neutral view; then it tells the
	/// target faction to turn friendly.
	/// </summary>
	public void Peach()
	{
		// The target indexes its relation array by the player's MyIdentifer, while the player's
		// faction is indexed by the target's Identider.
		TGK.GetComponent<GP_Group_Scripts>().RelativeValue[MS.GetComponent<Main_Scripts>().MyIdentifer] = 2500;
		MGC.GetComponent<GP_Group_Scripts>().RelativeValue[TGK.GetComponent<GP_Group_Scripts>().Identider] = 2500;
		TGK.GetComponent<GP_Group_Scripts>().Tofrend();
	}

	public void Press_Ask_Relative()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_RF_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Main.SetActive(value: false);
		F_Relative.SetActive(value: true);
	}

	/// <summary>
	/// Moves from the hostile main view to the confirm-peace step; payment happens only in
	/// Press_EndWarYeah.
	/// </summary>
	public void Press_Ask_EndWar()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_EW_Y_" + UnityEngine.Random.Range(0, 4));
			}
		}
		E_Main.SetActive(value: false);
		E_SurePeach.SetActive(value: true);
	}

	public void Press_EndWar_SureNo()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_WarEndNo_" + UnityEngine.Random.Range(0, 4));
			}
		}
		E_Main.SetActive(value: true);
		E_SurePeach.SetActive(value: false);
		E_EndWar.SetActive(value: false);
	}

	/// <summary>
	/// Peace costs a flat 10000, e.g. 12000 money leaves 2000. With less money, only the answer
	/// text changes and no panel moves.
	/// </summary>
	public void Press_EndWarYeah()
	{
		if (MGC.GetComponent<GP_Group_Scripts>().Money >= 10000)
		{
			MGC.GetComponent<GP_Group_Scripts>().Money -= 10000;
			reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
			while (reader.Read())
			{
				if (reader.Name == "Group_Comm_Hello")
				{
					Text_answer.text = reader.GetAttribute("GC_WarEnd_" + UnityEngine.Random.Range(0, 4));
				}
			}
			E_Main.SetActive(value: true);
			E_SurePeach.SetActive(value: false);
			E_EndWar.SetActive(value: false);
			// Switches from the hostile buttons to the no-contact set before Peach updates the
			// relations, so the open dialogue does not offer war options again.
			Panel_Say_Enemy.SetActive(value: false);
			Panel_Say_NoContact.SetActive(value: true);
			Peach();
		}
		else
		{
			Text_answer.text = "У тебя нет денег чтобы заплатить...";
		}
	}

	/// <summary>
	/// Resets every sub-panel to its starting state, so the next opening begins at the main views,
	/// then hides the whole panel.
	/// </summary>
	public void Press_EndDialog()
	{
		F_Main.SetActive(value: true);
		E_Main.SetActive(value: true);
		F_Relative.SetActive(value: false);
		E_EndWar.SetActive(value: false);
		F_SureWar.SetActive(value: false);
		E_SurePeach.SetActive(value: false);
		F_Help.SetActive(value: false);
		F_Help_Thanks.SetActive(value: false);
		F_Help_By.SetActive(value: false);
		base.gameObject.SetActive(value: false);
	}

	public void Press_ToWar()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_WARREACT_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Relative.SetActive(value: false);
		F_SureWar.SetActive(value: true);
	}

	/// <summary>
	/// Confirming war swaps the friendly buttons for the no-contact set and only then asks the
	/// target faction to become an enemy.
	/// </summary>
	public void Press_War_Yes()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_WAR_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Main.SetActive(value: true);
		F_Relative.SetActive(value: false);
		F_SureWar.SetActive(value: false);
		Panel_Say_Frend.SetActive(value: false);
		Panel_Say_NoContact.SetActive(value: true);
		War();
	}

	public void Press_RElativeAbort()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GCHF_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Main.SetActive(value: true);
		F_Relative.SetActive(value: false);
		F_SureWar.SetActive(value: false);
	}

	public void Press_War_No()
	{
		reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
		while (reader.Read())
		{
			if (reader.Name == "Group_Comm_Hello")
			{
				Text_answer.text = reader.GetAttribute("GC_WARNO_" + UnityEngine.Random.Range(0, 4));
			}
		}
		F_Main.SetActive(value: true);
		F_Relative.SetActive(value: false);
		F_SureWar.SetActive(value: false);
	}

	/// <summary>
	/// Looks up MS and the player's faction by name on each call; the faction object's name comes
	/// from Main_Scripts.text_NameGroupThis.
	/// </summary>
	public void Refresh_Panel()
	{
		MS = GameObject.Find("MS");
		MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
		if (!(TGK != null))
		{
			return;
		}
		Icon_group.sprite = TGK.GetComponent<GP_Group_Scripts>().MygroupSmallIcon;
		NameGroups.text = "Группировка " + TGK.GetComponent<GP_Group_Scripts>().s_NameGroup;
		// Reads how the target faction sees the player's faction; this single value picks the
		// branch.
		int Relative = TGK.GetComponent<GP_Group_Scripts>().RelativeValue[MGC.GetComponent<GP_Group_Scripts>().Identider];
		// Strictly below -2500 counts as hostile, e.g. -2600 gives the enemy view while exactly
		// -2500 falls into the neutral branch.
		if (Relative < -2500)
		{
			reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
			while (reader.Read())
			{
				if (reader.Name == "Group_Comm_Hello")
				{
					Text_answer.text = reader.GetAttribute("GCHE_" + UnityEngine.Random.Range(0, 4));
				}
			}
			TextstatGroups.text = "Враги";
			TextstatGroups.color = Color.red;
			Panel_Say_Frend.SetActive(value: false);
			Panel_Say_Enemy.SetActive(value: true);
			Panel_Say_NoContact.SetActive(value: false);
			// For these three named factions the hostile buttons set just above are replaced by
			// the no-contact set, and their reply line replaces the greeting written just before.
			if (TGK.GetComponent<GP_Group_Scripts>().s_NameGroup == "Монолит" || TGK.GetComponent<GP_Group_Scripts>().s_NameGroup == "Зомбированные" || TGK.GetComponent<GP_Group_Scripts>().s_NameGroup == "О-Сознание")
			{
				reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
				while (reader.Read())
				{
					if (reader.Name == "Group_Comm_Hello")
					{
						Text_answer.text = reader.GetAttribute("GCHHC_" + UnityEngine.Random.Range(0, 4));
					}
				}
				Panel_Say_NoContact.SetActive(value: true);
				Panel_Say_Frend.SetActive(value: false);
				Panel_Say_Enemy.SetActive(value: false);
			}
		}
		else
		{
			// Every value of -2500 and above, including the 2500 set by Peach, shows the same
			// neutral label and friendly button set.
			reader = new XmlTextReader(new StringReader(GT_TextGroupsComm.text));
			while (reader.Read())
			{
				if (reader.Name == "Group_Comm_Hello")
				{
					Text_answer.text = reader.GetAttribute("GCHF_" + UnityEngine.Random.Range(0, 4));
				}
			}
			TextstatGroups.text = "Нейтралы";
			TextstatGroups.color = Color.white;
			Panel_Say_Frend.SetActive(value: true);
			Panel_Say_Enemy.SetActive(value: false);
			Panel_Say_NoContact.SetActive(value: false);
		}
	}
}
