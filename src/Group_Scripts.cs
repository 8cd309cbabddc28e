/*
 * Runs one faction's squad production and its voice lines. Restart must be called first: it looks
 * up the shared MS object, raises the per-slot squad caps by Skill for bots, queues the first
 * squad and picks the colour. CallSquadeCreate queues a prototype from
 * Main_Scripts.ClassSquadeCreater and starts a timer. Update counts that timer down for bot groups
 * that have a base. InstancSquade then builds the squad from the prototype and this group's
 * per-slot loadout arrays, queues the next one and tops up a single defence squad. The Say_
 * methods pass voice cues to the Replicator object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Group_Scripts : MonoBehaviour
{	
	/// <summary>
	/// Assigned only in Restart, so every Say_ method, RefreshColor and any spawn fails until
	/// Restart has run.
	/// </summary>
	GameObject MS;
	public int[] Relative; 
	public string[] NameSquadeText; 
	public string[] NameSquadeClass; 
	public bool Bot = true;
	public int[] WeaponIndexSquade; 
	public int[] ArmoreIndexSquade; 
	public Sprite[] MySquadeIcon; 
	public Sprite MySmallIcon; 
	
	public string Group_Name_Text; 
	public string Group_Name_Pref; 
	public GameObject Base_Local; 
	public int Group_Index;
	
	public int Money; 
	public int Local;
	public int MaxSquade; 
	public int GroupLevel; 
	public int Kill; 
	public int KillMonster; 
	
	public int CallCreaterInt; 
	/// <summary>
	/// Indexed by a prototype's MasterIndex; InstancSquade writes 1 when a master squad is spawned,
	/// and InfoPanelScripts turns the values 0 to 3 into status text.
	/// </summary>
	public int[] MasterArray; 
	
	/// <summary>
	/// Caps per creator slot, indexed like MyIndexCreaters; Restart writes slots 0 to 3 for bots,
	/// so the array needs at least four entries.
	/// </summary>
	public int[] SquadeOnMapMaxArray; 
	/// <summary>
	/// Compared against the matching cap in CallSquadeCreate; this class never changes it.
	/// </summary>
	public int[] SquadeOnMapNowArray; 
	public bool Active; 
	public float TimetoCreat; 
	public GameObject NowSquade; 
	public Color ColorToActor; 
	public float[] SpeedSquade; 
	public GameObject Replicator; 
	public bool MonolithBlock; 
	public GameObject[] SquadeDefencer; 
	public GameObject SquadeDefPrefab; 
	public int SquadeonDefenceVal; 
	/// <summary>
	/// Slot for the next prototype to queue; CallSquadeCreate moves it forward and wraps it after
	/// 3.
	/// </summary>
	public int MyIndexCreaters; 
	/// <summary>
	/// Each Say_ method passes the shared R_SX value, and some pass SayAny, to the Replicator, then
	/// sets SayAny to true on Main_Scripts.
	/// </summary>
	public void Say_Move_Squade()
	{
		Replicator.GetComponent<ReplicGroup_Scripts>().Play_Move(MS.GetComponent<Main_Scripts>().R_SX, MS.GetComponent<Main_Scripts>().SayAny);
		MS.GetComponent<Main_Scripts>().SayAny = true;
	}
	
	public void Say_Ready_Squade()
	{
		Replicator.GetComponent<ReplicGroup_Scripts>().Play_Ready(MS.GetComponent<Main_Scripts>().R_SX);
		MS.GetComponent<Main_Scripts>().SayAny = true;
	}
	
	public void Say_Attack_Squade()
	{
		Replicator.GetComponent<ReplicGroup_Scripts>().Play_Attack(MS.GetComponent<Main_Scripts>().R_SX, MS.GetComponent<Main_Scripts>().SayAny);
		MS.GetComponent<Main_Scripts>().SayAny = true;
	}
	
	public void Say_Kill_Squade()
	{
		Replicator.GetComponent<ReplicGroup_Scripts>().Play_Kill(MS.GetComponent<Main_Scripts>().R_SX, MS.GetComponent<Main_Scripts>().SayAny);
		MS.GetComponent<Main_Scripts>().SayAny = true;
	}
	
	public void Say_Death_Squade()
	{
		Replicator.GetComponent<ReplicGroup_Scripts>().Play_Death(MS.GetComponent<Main_Scripts>().R_SX, MS.GetComponent<Main_Scripts>().SayAny);
		MS.GetComponent<Main_Scripts>().SayAny = true;
	}
	
	public void Say_Control_Squade()
	{
		Replicator.GetComponent<ReplicGroup_Scripts>().Play_Control(MS.GetComponent<Main_Scripts>().R_SX);
		MS.GetComponent<Main_Scripts>().SayAny = true;
	}
	
	public void Restart()
	{
		MS = GameObject.Find ("MS");
		if(Bot)
		{
			// Bot caps are fixed bases plus Skill: with Skill 2, slots 0 to 3 become 3, 5, 4 and
			// 5.
			SquadeOnMapMaxArray[0] = 1 + MS.GetComponent<Main_Scripts>().Skill;
			SquadeOnMapMaxArray[1] = 3 + MS.GetComponent<Main_Scripts>().Skill;
			SquadeOnMapMaxArray[2] = 2 + MS.GetComponent<Main_Scripts>().Skill;
			SquadeOnMapMaxArray[3] = 3 + MS.GetComponent<Main_Scripts>().Skill;
			
			// A bot without a base stays inactive, and nothing is queued for it here.
			if(Base_Local)
			{
				Active = true;
				CallSquadeCreate();
			}
		}
		
		// The bitwise & works because a UnityEngine.Object converts to bool; both sides are
		// evaluated.
		if(Base_Local & Active)
		{
			MS.GetComponent<Main_Scripts>().BotCreateActor(this.gameObject, false);
		}
		RefreshColor();
	}
	
	public void RefreshColor ()
	{
		if(Bot)
		{
			// Uses this group's attitude toward the player's group index: -3000 gives the enemy
			// colour, while exactly -2500 stays neutral because the test is strict.
			if (Relative[MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().GroupIndex] < -2500)	
			{
				ColorToActor = MS.GetComponent<Main_Scripts>().C_Enemy;
			}
			else 
			{
				ColorToActor = MS.GetComponent<Main_Scripts>().C_Neutral;	
			}		
		}
		else 
		{
			ColorToActor = MS.GetComponent<Main_Scripts>().C_Frend;	
		}	
	}
	
	public void CallSquadeCreate()
	{
		// Queues only when nothing is already waiting and the slot is below its cap; otherwise the
		// index is not moved, so the same slot is checked on the next call.
		if(!NowSquade && SquadeOnMapNowArray[MyIndexCreaters] < SquadeOnMapMaxArray[MyIndexCreaters])
		{
			NowSquade = MS.GetComponent<Main_Scripts>().ClassSquadeCreater[MyIndexCreaters];
			TimetoCreat = MS.GetComponent<Main_Scripts>().ClassSquadeCreater[MyIndexCreaters].GetComponent<SquadeUnitInfoScripts>().TimeToCreateSquade;
			Active = true;
			MyIndexCreaters++;
			// The wrap goes to 1, not 0, so slot 0 is used only while the index starts at 0: 0, 1,
			// 2, 3, 1, 2, 3, and so on.
			if(MyIndexCreaters > 3)	
			{
				MyIndexCreaters = 1;
			}
		}
	}
	
	/// <summary>
	/// Called from Update once the timer runs out; if nothing is queued it still respawns monsters
	/// and checks the defence squad.
	/// </summary>
	void InstancSquade()
	{
		if(NowSquade)
		{
			GameObject SqG = Instantiate(NowSquade.GetComponent<SquadeUnitInfoScripts>().Squade_Prefab, Base_Local.transform.position, Quaternion.identity) as GameObject;
			SqG.transform.SetParent(GameObject.Find("C_NPC").transform);
			// Resets scale after parenting under C_NPC, because SetParent keeps the world scale by
			// default.
			SqG.transform.localScale = new Vector2(1,1); 
			// All setup goes to the Squade_Warrior on the Core of the child named Warrior_0, so
			// every squad prefab needs that child.
			GameObject SqUnit = SqG.transform.Find("Warrior_0").gameObject.GetComponent<WarriorScripts>().Core;
			SqUnit.GetComponent<Squade_Warrior>().Group_Pref = Group_Name_Pref;
			SqUnit.GetComponent<Squade_Warrior>().SquadeMain = SqG;
			// The prototype's IndexSquade picks this group's class, weapon, armour and speed; for
			// example, IndexSquade 1 reads entry 1 of each of these arrays.
			SqUnit.GetComponent<Squade_Warrior>().Squade_Classs =  NameSquadeClass[NowSquade.GetComponent<SquadeUnitInfoScripts>().IndexSquade];
			SqUnit.GetComponent<Squade_Warrior>().Index_Squade =  NowSquade.GetComponent<SquadeUnitInfoScripts>().IndexSquade;
			SqUnit.GetComponent<Squade_Warrior>().Index_Weapon =  WeaponIndexSquade[NowSquade.GetComponent<SquadeUnitInfoScripts>().IndexSquade];
			SqUnit.GetComponent<Squade_Warrior>().Index_Armore =  ArmoreIndexSquade[NowSquade.GetComponent<SquadeUnitInfoScripts>().IndexSquade];
			SqUnit.GetComponent<Squade_Warrior>().Health = NowSquade.GetComponent<SquadeUnitInfoScripts>().HP;
			SqUnit.GetComponent<Squade_Warrior>().OldHealth = NowSquade.GetComponent<SquadeUnitInfoScripts>().HP;
			SqUnit.GetComponent<Squade_Warrior>().Damage = NowSquade.GetComponent<SquadeUnitInfoScripts>().AT;
			SqUnit.GetComponent<Squade_Warrior>().ArtFind_Skills = NowSquade.GetComponent<SquadeUnitInfoScripts>().ArtFind_Skills;
			SqUnit.GetComponent<Squade_Warrior>().ActivWarrior = NowSquade.GetComponent<SquadeUnitInfoScripts>().ActiveWarrior;
			SqUnit.GetComponent<Squade_Warrior>().MasterInt = NowSquade.GetComponent<SquadeUnitInfoScripts>().MasterIndex;
			SqUnit.GetComponent<Squade_Warrior>().SppedMoveConst = SpeedSquade[NowSquade.GetComponent<SquadeUnitInfoScripts>().IndexSquade];
			// Copies each slot of the prototype inventory, so the warrior's InventArray must be at
			// least as long.
			for(int i = 0; i < NowSquade.GetComponent<SquadeUnitInfoScripts>().InventSquade.Length; i++)
			{
				SqUnit.GetComponent<Squade_Warrior>().InventArray[i] = NowSquade.GetComponent<SquadeUnitInfoScripts>().InventSquade[i];
			}
			// Runs after every field is set, so the reset sees the final stats.
			SqUnit.GetComponent<Squade_Warrior>().ResetSquadeOne();
			SqG.name = "Suqade_" + Group_Name_Pref + "_" + SqUnit.GetComponent<Squade_Warrior>().Squade_Classs;
			
			if(NowSquade.GetComponent<SquadeUnitInfoScripts>().Master)
			{
				MasterArray[NowSquade.GetComponent<SquadeUnitInfoScripts>().MasterIndex] = 1;
			}
			// Squads with index 2 go toward a random anomaly; all other squads go toward a random
			// location from the save loader.
			if(NowSquade.GetComponent<SquadeUnitInfoScripts>().IndexSquade == 2)
			{ 
				SqUnit.GetComponent<Squade_Warrior>().Mover.transform.position = MS.GetComponent<Main_Scripts>().ArrayAnomal[Random.Range(0, MS.GetComponent<Main_Scripts>().ArrayAnomal.Length)].transform.position;
			}
			else 
			{
				SqUnit.GetComponent<Squade_Warrior>().Mover.transform.position = MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll[Random.Range(0, MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().LocalAll.Length)].transform.position;
			}
			SqUnit.GetComponent<Squade_Warrior>().Move_Start(false);
			SqUnit.GetComponent<Squade_Warrior>().Refresh_Weapon_Armore();
			// NowSquade is cleared before CallSquadeCreate, because that method queues only when
			// NowSquade is empty.
			NowSquade = null;
			Active = false;
			CallSquadeCreate();
			CallCreaterInt = 0;
		}
		
		MS.GetComponent<Main_Scripts>().RespawnMonster();
		CheckToDefence();
	}
	
	public void CheckToDefence()
	{
		// This class only raises the counter, so after the first defence spawn later calls do
		// nothing unless the value is lowered elsewhere.
		if(SquadeonDefenceVal <= 0)
		InstancSquadeDefence();
	}
	
	void InstancSquadeDefence()
	{
		// Raised before spawning, so a repeated call cannot create a second defence squad.
		SquadeonDefenceVal++;
		GameObject SqG = Instantiate(SquadeDefPrefab, Base_Local.transform.position, Quaternion.identity) as GameObject;
		SqG.transform.SetParent(GameObject.Find("C_NPC").transform);
		SqG.transform.localScale = new Vector2(1,1); 
		GameObject SqUnit = SqG.transform.Find("Warrior_0").gameObject.GetComponent<WarriorScripts>().Core;
		SqUnit.GetComponent<Squade_Warrior>().Group_Pref = Group_Name_Pref;
		SqUnit.GetComponent<Squade_Warrior>().SquadeMain = SqG;
		// Defence squads always use loadout slot 3, the same slot the helicopter troopers take
		// from their caller.
		SqUnit.GetComponent<Squade_Warrior>().Index_Weapon = WeaponIndexSquade[3];
		SqUnit.GetComponent<Squade_Warrior>().Index_Armore = ArmoreIndexSquade[3];
		SqUnit.GetComponent<Squade_Warrior>().Squade_Classs = NameSquadeClass[3];
		SqUnit.GetComponent<Squade_Warrior>().SquadeDefence = 1; 
		SqUnit.GetComponent<Squade_Warrior>().ResetSquadeOne();
		SqG.name = "Def_Suqade_" + Group_Name_Pref + "_" + SqUnit.GetComponent<Squade_Warrior>().Squade_Classs;
		SqUnit.GetComponent<Squade_Warrior>().Move_Start(false);
		SqUnit.GetComponent<Squade_Warrior>().Refresh_Weapon_Armore();
	}
	
	void Update ()
	{
		// Only bot groups with a base and a queued, active prototype count down; Active is cleared
		// before spawning so the timer stops at once.
		if (NowSquade && Active & Base_Local & Bot) 
		{
			TimetoCreat -= Time.deltaTime;
			if (TimetoCreat <= 0){Active = false; InstancSquade();}
		}
	}
}
