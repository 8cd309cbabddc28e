/*
 * Makes a map guide react to the player's own squads and open the trooper panel. Trigger enter and
 * exit keep the panel's GOSquadeTroops slots in step with which own squads stand in range. They
 * also track one of those squads as SquadeCaller, whose presence shows the ACT child.
 * ClickToTrooper works only while a caller exists: it copies this guide's destination names into
 * the panel, refreshes the panel and shows it. Start must run before the triggers, since they use
 * the MS found there.
 */
using UnityEngine;

public class GP_Trooper_Main_Scripts : MonoBehaviour
{
	private GameObject MS;
	private GameObject MGC;
	private GameObject Activator;
	private GameObject SquadeCaller;
	public string[] NamelocalGo;
	void Start ()
	{
		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent <Main_Scripts>().text_NameGroupThis);
		Activator = transform.FindChild ("ACT").gameObject;
	}
	public void ClickToTrooper ()
	{
		if (SquadeCaller != null) {
			for (int i = 0; i < MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().NameLocalgo.Length; i++) {
				// Names beyond this guide's own list become empty strings, which Refresh shows as
				// disabled buttons; for example, two names against three buttons leave the third
				// button off.
				MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().NameLocalgo[i] = i < NamelocalGo.Length ? NamelocalGo[i] : "";
			}
			MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().Refresh();
			MS.GetComponent<Main_Scripts>().TrooperPanel.SetActive (true);
		}
	}
	void OnTriggerEnter2D (Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Squade") {
			// Only squads whose MySquade is true are recorded; the caller check below requires the
			// same flag.
			if (Coll.gameObject.GetComponent<GP_Squade_Scripts>().MySquade) {
				for (int i = 0; i < MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops.Length; i++) {
					if (MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops [i] == null) {
						MS.GetComponent<Main_Scripts> ().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts> ().GOSquadeTroops [i] = Coll.gameObject;
						// Setting i to 100 ends the loop after the first free slot, so the squad
						// is stored once; a squad arriving when no slot is free is not recorded.
						i = 100;
					}
				}
			}
			if (SquadeCaller == null & Coll.gameObject.GetComponent<GP_Squade_Scripts> ().MySquade) {
				SquadeCaller = Coll.gameObject;
				Activator.SetActive (true);
			}
		}
	}
	void OnTriggerExit2D (Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Squade") {
			if (Coll.gameObject.GetComponent<GP_Squade_Scripts>().MySquade) {
				for (int i = 0; i < MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops.Length; i++) {
					if (MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops [i] == Coll.gameObject) {
						MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops[i] = null;
						i = 100;
					}
				}
			}
			// When the caller leaves, a squad still in range takes its place; the marker hides only
			// when none remains.
			if (SquadeCaller == Coll.gameObject & Coll.gameObject.GetComponent<GP_Squade_Scripts> ().MySquade) {
				SquadeCaller = null;
				for (int i = 0; i < MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops.Length; i++) {
					if (MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops [i] != null) {
						// The loop keeps the last occupied slot it meets, so the replacement is
						// the highest-indexed squad still in range.
						SquadeCaller = MS.GetComponent<Main_Scripts>().TrooperPanel.GetComponent<GP_TrooperPanelMain_Scripts>().GOSquadeTroops [i];
					}
				}
				Activator.SetActive (SquadeCaller != null);
			}
		}
	}




}
