/*
 * Moves one warrior of a squad toward a target and turns its trigger contacts into changes on the
 * squad's shared Squade_Warrior on Core. Entering a location records it, sets blow protection and
 * either marks the location for the player or starts a bot capture through Main_Scripts. For
 * player squads, anomalies add radiation, and secret, shop, tech and death objects spawn a single
 * interaction button parented to the first warrior. Leaving destroys those buttons, and clears the
 * location state only when no warrior of the squad still stands in it. Troop contacts queue a
 * warning in PlayerPrefs for the war panel.
 */
using UnityEngine;

public class WarriorScripts : MonoBehaviour
{
	/// <summary>
	/// Target transform this warrior moves toward while Move is true.
	/// </summary>
	public Transform MyMover;
	public bool Move;
	public float Movespeed;
	/// <summary>
	/// Squad object whose Squade_Warrior is shared by all warriors of the squad.
	/// </summary>
	public GameObject Core;
	// The location this warrior stands in, so the squad leaves it only with its last warrior.
	public GameObject MyLocal;
	GameObject MS;
	public void Start()
	{
		// Found by name once here; both trigger handlers depend on it.
		MS = GameObject.Find ("MS");
	}

	void Update () {
		if(Move)
		{
			// MoveTowards never overshoots the target. At speed 2 and a 0.02 s frame, the warrior
			// moves 0.04 units per frame.
			transform.position=Vector2.MoveTowards(transform.position,MyMover.transform.position,Movespeed*Time.deltaTime);
		}
	}
	void OnTriggerEnter2D(Collider2D Coll)
	{
		if(Coll.tag=="Local")
		{
			if(Coll.gameObject.GetComponent<Local_Scripts>().BlowResisance)
			{
				// Set by any entering warrior. It is cleared on exit only once no warrior remains
				// in the location.
				Core.GetComponent<Squade_Warrior>().BlowSave=true;
			}
			MyLocal=Coll.gameObject;
			// Overwritten by the most recently entered location.
			Core.GetComponent<Squade_Warrior>().CollisionLocal=Coll.gameObject;
			// My squad is marked on the location and explores it; a bot squad starts the capture by itself.
			if(Core.GetComponent<Squade_Warrior>().MySquade){Coll.gameObject.GetComponent<Local_Scripts>().collSquadeMy=Core;Coll.gameObject.GetComponent<Local_Scripts>().Identific=1;}
			else if(Core.GetComponent<Squade_Warrior>().Group_Pref!="Monster" && !Coll.gameObject.GetComponent<Local_Scripts>().Zahvat && Coll.gameObject.GetComponent<Local_Scripts>().ControlPref!=Core.GetComponent<Squade_Warrior>().Group_Pref)
			{
				// Only non-Monster bot squads start a capture, and only when none is running there
				// and the location is not already their group's.
				MS.GetComponent<Main_Scripts>().Check_Zahvat(Coll.gameObject,Core);
			}
		}
		// Everything below runs only for player squads. Monster player squads handle only
		// DeathSquade and Troop contacts.
		if(Core.GetComponent<Squade_Warrior>().MySquade)
		{
			if(Core.GetComponent<Squade_Warrior>().Group_Pref!="Monster")
			{
				if(Coll.tag=="Anomal")
				{
					// Resistance is armor plus squad resistance. For example, 3 + 2 = 5 is below
					// an anomaly's 8, so radiation rises by 2. The check runs in each entering
					// warrior's own trigger event.
					int SaveColl=0;
					SaveColl=Core.GetComponent<Squade_Warrior>().Armore.GetComponent<ArmoreScripts>().RadResist;
					SaveColl+=Core.GetComponent<Squade_Warrior>().RadResist;
					if(SaveColl<Coll.gameObject.GetComponent<Anomalies_Scripts>().RadiationAdded)
					{
						Core.GetComponent<Squade_Warrior>().Radiation+=2;
					}
				}
				if((Coll.tag=="Secret")&&(Coll.gameObject.GetComponent<Secret_Map_Scr>().Identific==1))
				{
					// Only one secret button exists per squad; an earlier one is destroyed before
					// the new one is stored.
					if(Core.GetComponent<Squade_Warrior>().secretButton!=null)
					{
						Destroy(Core.GetComponent<Squade_Warrior>().secretButton.gameObject);
					}
					Core.GetComponent<Squade_Warrior>().secretButton =Instantiate(	MS.GetComponent<Main_Scripts>().ButtonTradePrefab,transform.position, Quaternion.identity)as GameObject;
					// Buttons hang under Warriors[0] so they move with the lead warrior; the squad
					// must have at least one warrior.
					Core.GetComponent<Squade_Warrior>().secretButton.transform.SetParent(Core.GetComponent<Squade_Warrior>().Warriors[0].transform);
					Core.GetComponent<Squade_Warrior>().secretButton.transform.localScale=new Vector2(1,1);
					Core.GetComponent<Squade_Warrior>().secretButton.transform.rotation=new Quaternion(0,0,-120,0);
					Core.GetComponent<Squade_Warrior>().secretButton.name="BSecretOpen";
					// The button keeps the touched object, the squad, and the panel tag it opens.
					Core.GetComponent<Squade_Warrior>().secretButton.GetComponent<SquadeTradePref_Scripts>().CollOnject=Coll.gameObject;
					Core.GetComponent<Squade_Warrior>().secretButton.GetComponent<SquadeTradePref_Scripts>().SquadeInformer=Core.gameObject;
					Core.GetComponent<Squade_Warrior>().secretButton.GetComponent<SquadeTradePref_Scripts>().TagPanel="Secret";
				}
				if(Coll.tag=="Shop")
				{
					// Shop and tech buttons destroy an earlier one before replacing the reference.
					if(Core.GetComponent<Squade_Warrior>().ShopButton!=null)
					{
						Destroy(Core.GetComponent<Squade_Warrior>().ShopButton.gameObject);
					}
					Core.GetComponent<Squade_Warrior>().ShopButton =Instantiate(	MS.GetComponent<Main_Scripts>().ButtonTradePrefab,transform.position, Quaternion.identity)as GameObject;
					Core.GetComponent<Squade_Warrior>().ShopButton.transform.SetParent(Core.GetComponent<Squade_Warrior>().Warriors[0].transform);
					Core.GetComponent<Squade_Warrior>().ShopButton.transform.rotation=new Quaternion(0,0,0,0);
					Core.GetComponent<Squade_Warrior>().ShopButton.name="BShop";
					Core.GetComponent<Squade_Warrior>().ShopButton.GetComponent<SquadeTradePref_Scripts>().CollOnject=Coll.gameObject;
					Core.GetComponent<Squade_Warrior>().ShopButton.GetComponent<SquadeTradePref_Scripts>().SquadeInformer=Core.gameObject;
					Core.GetComponent<Squade_Warrior>().ShopButton.GetComponent<SquadeTradePref_Scripts>().TagPanel="Shop";
				}
				if(Coll.tag=="Tech")
				{
					if(Core.GetComponent<Squade_Warrior>().TechButton!=null)
					{
						Destroy(Core.GetComponent<Squade_Warrior>().TechButton.gameObject);
					}
					Core.GetComponent<Squade_Warrior>().TechButton =Instantiate(	MS.GetComponent<Main_Scripts>().ButtonTradePrefab,transform.position, Quaternion.identity)as GameObject;
					Core.GetComponent<Squade_Warrior>().TechButton.transform.SetParent(Core.GetComponent<Squade_Warrior>().Warriors[0].transform);
					Core.GetComponent<Squade_Warrior>().TechButton.transform.rotation=new Quaternion(0,0,0,0);
					Core.GetComponent<Squade_Warrior>().TechButton.name="BTech";
					Core.GetComponent<Squade_Warrior>().TechButton.GetComponent<SquadeTradePref_Scripts>().CollOnject=Coll.gameObject;
					Core.GetComponent<Squade_Warrior>().TechButton.GetComponent<SquadeTradePref_Scripts>().SquadeInformer=Core.gameObject;
					Core.GetComponent<Squade_Warrior>().TechButton.GetComponent<SquadeTradePref_Scripts>().TagPanel="Tech";
				}
				if(Coll.tag=="DeathSquade")
				{
					if(Core.GetComponent<Squade_Warrior>().DeathButton!=null)
					{
						Destroy(Core.GetComponent<Squade_Warrior>().DeathButton.gameObject);
					}
					Core.GetComponent<Squade_Warrior>().DeathButton =Instantiate(	MS.GetComponent<Main_Scripts>().ButtonTradePrefab,transform.position, Quaternion.identity)as GameObject;
					Core.GetComponent<Squade_Warrior>().DeathButton.transform.SetParent(Core.GetComponent<Squade_Warrior>().Warriors[0].transform);
					Core.GetComponent<Squade_Warrior>().DeathButton.transform.localScale=new Vector2(1,1);
					Core.GetComponent<Squade_Warrior>().DeathButton.transform.rotation=new Quaternion(0,0,120,0);
					Core.GetComponent<Squade_Warrior>().DeathButton.name="BDeathOpen";
					Core.GetComponent<Squade_Warrior>().DeathButton.GetComponent<SquadeTradePref_Scripts>().CollOnject=Coll.gameObject;
					Core.GetComponent<Squade_Warrior>().DeathButton.GetComponent<SquadeTradePref_Scripts>().SquadeInformer=Core.gameObject;
					Core.GetComponent<Squade_Warrior>().DeathButton.GetComponent<SquadeTradePref_Scripts>().TagPanel="Death";
				}
			}
			else
			{
				if(Coll.tag=="DeathSquade")
				{
					// A Monster player squad touching a DeathSquade object gets Health reset to
					// OldHealth and destroys that object.
					Core.GetComponent<Squade_Warrior>().Health=Core.GetComponent<Squade_Warrior>().OldHealth;
					Destroy(Coll.gameObject);
				}
			}
			if(Coll.tag=="Troop")
			{
				// & binds tighter than ||, so this reads (TroopIdentific is 0 and Index_Squade is
				// 1) or the squad is Monster. A Monster squad therefore passes even when
				// TroopIdentific is already 1.
				if((Coll.GetComponent<LocalChangerArrowScripts>().TroopIdentific==0) &(Core.GetComponent<Squade_Warrior>().Index_Squade==1)||(Core.GetComponent<Squade_Warrior>().Group_Pref=="Monster"))
				{
					Coll.GetComponent<LocalChangerArrowScripts>().TroopIdentific=1;
					Coll.GetComponent<LocalChangerArrowScripts>().Refresh();
					// Queued under "Wmes_<MesCount>"; the war panel's Start shows and deletes
					// these keys and resets MesCount.
					PlayerPrefs.SetString("Wmes_"+MS.GetComponent<Main_Scripts>().MesCount,MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[3]);
					MS.GetComponent<Main_Scripts>().MesCount++;
					MS.GetComponent<Main_Scripts>().ResMesCountInfo();
				}
			}
		}
	}
	void OnTriggerExit2D(Collider2D Coll)
	{
		if(Core.GetComponent<Squade_Warrior>().MySquade)
		{
			// The button reference converts to true only while its object still exists, and the
			// single & evaluates both sides.
			if((Coll.tag=="Secret")&(Core.GetComponent<Squade_Warrior>().secretButton))
			{
				Destroy(Core.GetComponent<Squade_Warrior>().secretButton.gameObject);
			}
			if((Coll.tag=="DeathSquade")&(Core.GetComponent<Squade_Warrior>().DeathButton))
			{
				Destroy(Core.GetComponent<Squade_Warrior>().DeathButton.gameObject);
			}
			if((Coll.tag=="Shop")&(Core.GetComponent<Squade_Warrior>().ShopButton))
			{
				Destroy(Core.GetComponent<Squade_Warrior>().ShopButton.gameObject);
			}
			if((Coll.tag=="Tech")&(Core.GetComponent<Squade_Warrior>().TechButton))
			{
				Destroy(Core.GetComponent<Squade_Warrior>().TechButton.gameObject);
			}
		}
		// Clears the tracked location once the squad's last warrior in it leaves, even if another
		// location is still overlapped.
		if(Coll.tag=="Local")
		{
			if(MyLocal==Coll.gameObject){MyLocal=null;}
			// The loop also visits this warrior, whose MyLocal was just cleared. Every element of
			// Warriors must carry a WarriorScripts.
			foreach(GameObject W in Core.GetComponent<Squade_Warrior>().Warriors)
			{
				if(W.GetComponent<WarriorScripts>().MyLocal==Coll.gameObject){return;}
			}
			if(Coll.gameObject.GetComponent<Local_Scripts>().BlowResisance)
			{
				Core.GetComponent<Squade_Warrior>().BlowSave=false;
			}
			Core.GetComponent<Squade_Warrior>().CollisionLocal=null;
			// The location's mark is cleared only if it points at this squad, so another squad's
			// mark is kept.
			if(Coll.gameObject.GetComponent<Local_Scripts>().collSquadeMy==Core){Coll.gameObject.GetComponent<Local_Scripts>().collSquadeMy=null;}
		}
	}
}
