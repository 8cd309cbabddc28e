/*
 * Marks a trader spot that squads can walk into. When a squad flagged MySquade enters or leaves
 * the 2D trigger, it is added to or removed from the trade panel's Squades slots. One squad is
 * kept as SquadeCaller, and the ACT child is shown while any slot is filled. ClickToTrader pauses
 * the game and opens the trade panel for the current caller.
 */
using UnityEngine;

public class GP_TradeSpot_Scripts : MonoBehaviour {


	private GameObject MS;
	private GameObject MGC;
	private GameObject SquadeCaller;
	private GameObject Activator;



	// Use this for initialization
	void Start () 
	{
		MS = GameObject.Find ("MS");
		MGC = GameObject.Find (MS.GetComponent <Main_Scripts> ().text_NameGroupThis);

		Activator = this.gameObject.transform.FindChild ("ACT").gameObject;
	}

	public void ClickToTrader()
	{
		if (SquadeCaller != null) 
		{
			// A timeScale of zero freezes time-driven play while trading;
			// GP_TraderPanel_Scripts.PressExit sets it back to 1.
			Time.timeScale = 0;
			MS.GetComponent <Main_Scripts> ().TradePanel.SetActive (true);
			MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().SquadeCaller = SquadeCaller.gameObject;
			MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().t_NameSquade.text = SquadeCaller.GetComponent <GP_Squade_Scripts>().NameSquade;
			MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Refresh();
		}
	}

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Squade" && Coll.gameObject.GetComponent <GP_Squade_Scripts> ().MySquade)  
		{

			// The first squad to arrive becomes the caller; later arrivals only take a slot.
			if (SquadeCaller == null){SquadeCaller = Coll.gameObject;}
			for (int i = 0; i < MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades.Length; i ++)
			{
				if (MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades [i] == null) 
				{
					MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades [i] = Coll.gameObject;
					MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().RefreshSquades ();
					Activator.SetActive (true);
					// Setting i to 10 stops the search after the first free slot when the array
					// has at most ten entries, so each squad fills one slot; if every slot is
					// full, the squad is not listed.
					i = 10;
				}
			}
		}


	}

	void OnTriggerExit2D(Collider2D Coll)
	{
		if (Coll.gameObject.tag == "Squade" && Coll.gameObject.GetComponent <GP_Squade_Scripts> ().MySquade)  
		{		
			// SquadeCaller stays null here until the inner scan below picks another listed squad.
			if (SquadeCaller != null && SquadeCaller == Coll.gameObject)
			{SquadeCaller = null;}
			for (int i = 0; i < MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades.Length; i ++)
			{

				if (MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades [i] == Coll.gameObject) 
				{

					MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades [i] = null;
					MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().RefreshSquades ();
					i = 10;
					Activator.SetActive (false);
				}

				// This scan runs on every outer step. It turns ACT back on if any slot still holds
				// a squad and, when there is no caller, promotes a listed squad other than the one
				// leaving. Example: slots hold A and B and A leaves; slot 0 is cleared and ACT is
				// switched off, then B is found, so ACT comes back on and B becomes the caller.
				for (int j = 0; j < MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades.Length; j ++)
				{
					if (MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades [j] != null) 
					{
					Activator.SetActive (true);
					if (SquadeCaller == null && MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades [j] != Coll.gameObject)
					{SquadeCaller = MS.GetComponent <Main_Scripts> ().TradePanel.GetComponent <GP_TraderPanel_Scripts> ().Squades [j];}
					}
				}

			}
		}
	}



}
