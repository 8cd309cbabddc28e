/*
 * Runs one faction on the map. Start_Group_Scripts counts the locations it holds, sets its squad
 * limit and, for an AI group with a base, spawns squads and one hero-led squad at that base.
 * Check_Expirence is called to free a slot, refill the map and level the group up. All instances
 * share two objects: MS (the Main_Scripts holder) and MGC (the player's own group, found by the
 * name in text_NameGroupThis). RelativeValue holds relations; crossing -2500 in either direction
 * recolours this group's squads and captured locations as enemy or neutral.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_Group_Scripts : MonoBehaviour {
	public string s_NameGroup;
	public string s_NameHero;
	public string s_NameSquade;

	public Sprite MygroupSmallIcon;

	public GameObject Base;
	public int Money = 1000;
	public int Exp;
	public int Artifact;
	public int Level_group;
	public int ActorOnmap;
	public GameObject ActorGO;
	public int SquadeLimit;
	public int SquadeOnMap;
	public int Identider;
	/// <summary>
	/// One slot per group, indexed by group identifier: this group reads its standing with the
	/// player at Main_Scripts.MyIdentifer, and the player's group reads its standing with this one
	/// at Identider. Values below -2500 count as hostile.
	/// </summary>
	[Header("Заполнить колво групп")]
	public int[] RelativeValue;
	public int Killenemy;
	public int KillMonster;
	public int ZahvatPosition;
	public int ZahvatAnomalies;
	public bool BotActive;

	public GameObject SquadePrefab;
	public GameObject MyReplicator;
	public GameObject PrefabNewLevel;
	[Header("Set Weapon")]
	public Sprite[] UnitIcon = new Sprite[6];
	/// <summary>
	/// Scene object holding Main_Scripts, found by the name "MS".
	/// </summary>
	GameObject MS;
	/// <summary>
	/// The player's group object, found by name, so Level_group bonuses below come from the
	/// player's level, not this group's.
	/// </summary>
	GameObject MGC;
	/// <summary>
	/// Maps a unit index to a weapon index; index 5 is read for the hero, so it needs at least six
	/// entries.
	/// </summary>
	public int[] WeaponIndexArray;
	public int CheckGroupIndex;
	/// <summary>
	/// Counts spawns against SquadeLimit; Check_Expirence lowers it by one each call.
	/// </summary>
	public int LimitedWarrior;
	AudioSource Replic_ASource;
	public bool Bot = true;
	/// <summary>
	/// Alternates 0/1 between spawns to choose between attacking and defending.
	/// </summary>
	int Tageting;

	/// <summary>
	/// Caches the shared objects and the voice AudioSource tagged "S_Replic"; each must exist when
	/// the component wakes.
	/// </summary>
	void Awake(){
		MS = GameObject.Find("MS");
		MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
		Replic_ASource = GameObject.FindWithTag ("S_Replic").GetComponent<AudioSource> ();

	}

	// Use this for initialization
	public void Start_Group_Scripts () {
		MS = GameObject.Find("MS");
		MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
		if (Base != null & Bot) {
			BotActive = true;
		}
		Check_MyLocal ();
		Check_LimitSquade ();
		Check_Population();
	}
	public void Check_Population(){
		// Every condition must hold. SquadeOnMap and LimitedWarrior both rise with each spawn, so
		// either reaching SquadeLimit stops spawning.
		if (Bot & BotActive & Base != null & SquadeOnMap < SquadeLimit & LimitedWarrior < SquadeLimit) {
			Create_Bot_Squade();
			// Create_Bot_Squade has already raised SquadeOnMap. Starting from 0, the first spawn
			// makes it 1, so a second squad follows and the count becomes 2.
			if (SquadeOnMap < 2) {
				Create_Bot_Squade ();
			}
			// The hero squad appears only once at least one regular squad exists.
			if (ActorOnmap == 0 & SquadeOnMap > 0) {
				Create_Bot_Actor ();	
			}
		}
	}


	/// <summary>
	/// Instantiates a squad at the base under "NpcContainer", resetting its local scale to 1
	/// because SetParent keeps world scale. It then rolls a unit type and weapon for each warrior
	/// and adds the health skill bonus.
	/// </summary>
	public void Create_Bot_Squade(){
		LimitedWarrior++;
		SquadeOnMap++;
		GameObject Squade = Instantiate (SquadePrefab, Base.transform.position, Quaternion.identity) as GameObject;
		Squade.name = "Squade_" + s_NameGroup;
		Squade.transform.SetParent (GameObject.Find ("NpcContainer").transform);
		Squade.transform.localScale = new Vector3(1f,1f,1f);
		Squade.GetComponent<GP_Squade_Scripts> ().NameGroup = s_NameGroup;
		Squade.GetComponent<GP_Squade_Scripts> ().NameSquade = s_NameSquade;
		// Odd-numbered spawns call Retarget. Even-numbered ones guard an empty "Flags" object
		// placed up to 1.5 units from the base on each axis; the flag is destroyed after 10
		// seconds.
		if (Tageting == 0) {
			Tageting = 1;
			Squade.GetComponent<GP_Squade_Scripts>().Retarget();
			
		} else {
			Tageting = 0;
			GameObject Flags = new GameObject("Flags");
			Destroy(Flags.gameObject,10);
	
			Squade.GetComponent<GP_Squade_Scripts>().MyTargetMove =Flags.gameObject;
			Flags.transform.position = new Vector2(Base.transform.position.x + Random.Range(-1.5f,1.5f),Base.transform.position.y+Random.Range(-1.5f,1.5f));
			Squade.GetComponent<GP_Squade_Scripts>().StayDefence = true;
			Squade.GetComponent<GP_Squade_Scripts>().Move = true;
		}
		for (int i = 0; i < Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade.Length; i++) {
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].SetActive (true);
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyArmoreIndex = 0;
			// Unit range is 2 plus the player's group level, clamped to 0..5. Random.Range on ints
			// excludes the top, so at level 0 warriors roll 0 or 1, and from level 3 they roll
			// 0..4. Index 5 is never rolled here.
			int a = 2;
			a += MGC.GetComponent<GP_Group_Scripts> ().Level_group;
			a = Mathf.Clamp (a, 0, 5);
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyUniIndex = Random.Range (0, a);
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyWeaponIndex = WeaponIndexArray 
				[Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyUniIndex];
			// Start is called again so the warrior applies the indices set just above.
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().Start ();
			Squade.GetComponent<GP_Squade_Scripts> ().ResetStat ();
		}
		// The bonus is added after the stat reset, and HealthOld copies the final value, bonus
		// included.
		Squade.GetComponent<GP_Squade_Scripts> ().Health += MS.GetComponent<Main_Scripts>().DivHealthSkill;
		Squade.GetComponent<GP_Squade_Scripts> ().HealthOld = Squade.GetComponent<GP_Squade_Scripts> ().Health;
	}


	/// <summary>
	/// Spawns the single hero squad. It counts as a squad and toward LimitedWarrior, is sent to a
	/// random entry of Main_Scripts.Local and is kept in ActorGO. Its first warrior is then
	/// overwritten with unit index 5 and WeaponIndexArray[5].
	/// </summary>
	public void Create_Bot_Actor(){
		if (ActorOnmap == 0) {
			ActorOnmap = 1;
			LimitedWarrior++;
			SquadeOnMap++;
			GameObject Squade = Instantiate (SquadePrefab, Base.transform.position, Quaternion.identity) as GameObject;
			Squade.name = "Actor_" + s_NameGroup;
			Squade.transform.SetParent (GameObject.Find ("NpcContainer").transform);
			Squade.transform.localScale = new Vector3(1f,1f,1f);
			Squade.GetComponent<GP_Squade_Scripts> ().NameGroup = s_NameGroup;
			Squade.GetComponent<GP_Squade_Scripts> ().Actor = 1;
			Squade.GetComponent<GP_Squade_Scripts> ().NameSquade = s_NameHero;
			Squade.GetComponent<GP_Squade_Scripts> ().MyTargetMove = MS.GetComponent<Main_Scripts> ().Local [Random.Range (0, MS.GetComponent<Main_Scripts>().Local.Length)];
			ActorGO = Squade.gameObject;
			for (int i = 0; i < Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade.Length; i++) {
				Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].SetActive (true);
				Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyArmoreIndex = 0;
				int a = 2;
				a += MGC.GetComponent<GP_Group_Scripts> ().Level_group;
				a = Mathf.Clamp (a, 0, 5);
				Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyUniIndex = Random.Range (0, a);
				Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyWeaponIndex = WeaponIndexArray 
					[Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().MyUniIndex];
				Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [i].GetComponent<GP_Warrior_Scripts> ().Start ();
			}
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [0].GetComponent<GP_Warrior_Scripts> ().MyUniIndex = 5;
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [0].GetComponent<GP_Warrior_Scripts> ().MyWeaponIndex = WeaponIndexArray 
				[5];
			Squade.GetComponent<GP_Squade_Scripts> ().WarriorSquade [0].GetComponent<GP_Warrior_Scripts> ().Start ();
			Squade.GetComponent<GP_Squade_Scripts> ().ResetStat ();
			Squade.GetComponent<GP_Squade_Scripts> ().Health += MS.GetComponent<Main_Scripts>().DivHealthSkill;
			Squade.GetComponent<GP_Squade_Scripts> ().HealthOld = Squade.GetComponent<GP_Squade_Scripts> ().Health;
		}
	}

	/// <summary>
	/// A player group takes Main_Scripts.Limitsquade as it is. A bot gets 3 + skillLevel + the
	/// player's group level, clamped to 0..13; for example, skill 2 at level 1 gives 6.
	/// </summary>
	public void Check_LimitSquade(){
		SquadeLimit = MS.GetComponent<Main_Scripts> ().Limitsquade;
		if (Bot == false) {
			SquadeLimit = MS.GetComponent<Main_Scripts> ().Limitsquade;
		} else {
			int b = 3;
			b += MS.GetComponent<Main_Scripts> ().skillLevel;
			SquadeLimit = b;
			SquadeLimit += MGC.GetComponent<GP_Group_Scripts> ().Level_group;
			SquadeLimit = Mathf.Clamp (SquadeLimit, 0, 13);
		}
	}

	/// <summary>
	/// Frees one spawn slot (kept within 0..10), recomputes the limit and refills. Levelling needs
	/// 1000 Exp and resets Exp to 0, so 1200 Exp becomes level +1 with 0 Exp. The level-up effect
	/// spawns only for the player's group.
	/// </summary>
	public void Check_Expirence(){
		LimitedWarrior = Mathf.Clamp (LimitedWarrior -=1, 0, 10);
		Check_LimitSquade ();
		Check_Population ();
		if (Exp >= 1000) {
			Exp = 0;
			Level_group += 1;
			if (s_NameGroup == MS.GetComponent<Main_Scripts> ().text_NameGroupThis) {
				Instantiate (PrefabNewLevel,transform.position,Quaternion.identity);
			}
		}
	}

	public void ReadySay(){
		// The SayAny flag keeps voice lines from overlapping; Main_Scripts clears it after SilenceTime. AttackSay
		// ignores it, and ControlSay plays regardless and then sets it.
		if (MS.GetComponent<Main_Scripts> ().SayAny == false) {
			Replic_ASource.GetComponent<AudioSource> ().PlayOneShot (MyReplicator.GetComponent<GP_Replicator_Scripts> ().Ready_AClip [ Random.Range(0,MyReplicator.GetComponent<GP_Replicator_Scripts> ().Ready_AClip.Length )]);
			MS.GetComponent<Main_Scripts> ().SayAny = true;
		}
	}

	public void AttackSay(){
		Replic_ASource.GetComponent<AudioSource> ().PlayOneShot (MyReplicator.GetComponent<GP_Replicator_Scripts> ().Attack_AClip [ Random.Range(0,MyReplicator.GetComponent<GP_Replicator_Scripts> ().Attack_AClip.Length )]);
	}

	public void KillSay(){
		if (MS.GetComponent<Main_Scripts> ().SayAny == false) {
			Replic_ASource.GetComponent<AudioSource> ().PlayOneShot (MyReplicator.GetComponent<GP_Replicator_Scripts> ().Kill_AClip [ Random.Range(0,MyReplicator.GetComponent<GP_Replicator_Scripts> ().Kill_AClip.Length )]);
			MS.GetComponent<Main_Scripts> ().SayAny = true;
		}
	}

	public void MoveSay(){
		if (MS.GetComponent<Main_Scripts> ().SayAny == false) {
			Replic_ASource.GetComponent<AudioSource> ().PlayOneShot (MyReplicator.GetComponent<GP_Replicator_Scripts> ().Move_AClip [ Random.Range(0,MyReplicator.GetComponent<GP_Replicator_Scripts> ().Move_AClip.Length )]);
			MS.GetComponent<Main_Scripts> ().SayAny = true;
		}
	}

	public void ControlSay(){
		
			Replic_ASource.GetComponent<AudioSource> ().PlayOneShot (MyReplicator.GetComponent<GP_Replicator_Scripts> ().Control_AClip [ Random.Range(0,MyReplicator.GetComponent<GP_Replicator_Scripts> ().Control_AClip.Length )]);
			MS.GetComponent<Main_Scripts> ().SayAny = true;
		
	}

	/// <summary>
	/// Two separate checks on the same threshold. If the group is not hostile but its base is still
	/// flagged Enemy, Main_Scripts shows a friend message naming it. If it is hostile, every squad
	/// tagged "Squade" of this group and every "Local" it captured is painted C_Enemy and flagged
	/// Enemy.
	/// </summary>
	public void ChechkRelatives(){
		if (RelativeValue [MS.GetComponent<Main_Scripts> ().MyIdentifer] >= -2500 && Base != null && Base.GetComponent <GP_Local_Scripts>().Enemy == true) {
			MS.GetComponent<Main_Scripts> ().Mes_NameGroup = s_NameGroup;
			MS.GetComponent<Main_Scripts> ().FrendMessageGo ();
		}
		if (RelativeValue [MS.GetComponent<Main_Scripts> ().MyIdentifer] < -2500) {
			GameObject[] Squades = GameObject.FindGameObjectsWithTag ("Squade");
			for (int sq = 0; sq < Squades.Length; sq++) {
				if (Squades [sq].GetComponent<GP_Squade_Scripts> ().NameGroup == s_NameGroup) {
					Squades [sq].GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Enemy;
					Squades [sq].GetComponent<GP_Squade_Scripts> ().Enemy = true;
				}
			}
			GameObject[] Locals = GameObject.FindGameObjectsWithTag ("Local");
			for (int sq = 0; sq < Locals.Length; sq++) {
				if (Locals [sq].GetComponent<GP_Local_Scripts> ().LocalGroupZahvatchik == s_NameGroup) {
					Locals [sq].GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Enemy;
					Locals [sq].GetComponent<GP_Local_Scripts> ().Enemy = true;
				}
			}
		}
	}

	/// <summary>
	/// Makes hostility mutual: both this group's slot for the player and the player group's slot
	/// for this group drop to -5000, which is well past -2500. The local MGC hides the cached
	/// field.
	/// </summary>
	public void GoEnemy(){
		RelativeValue [MS.GetComponent<Main_Scripts> ().MyIdentifer] = -5000;
		GameObject MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);
		MGC.GetComponent<GP_Group_Scripts> ().RelativeValue [Identider] = -5000;
		ChechkRelatives ();
	}

	/// <summary>
	/// Adds 300 to both sides of the relation. From -5000 it takes nine calls to reach -2300, which
	/// is at or above -2500, so Tofrend only repaints on the ninth call.
	/// </summary>
	public void HlpSquadeEnemy(){
		RelativeValue [MS.GetComponent<Main_Scripts> ().MyIdentifer] += 300;
		GameObject MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);
		MGC.GetComponent<GP_Group_Scripts> ().RelativeValue [Identider] += 300;
		Tofrend ();
	}

	/// <summary>
	/// Mirror of the hostile branch of ChechkRelatives: repaints this group's squads and captured
	/// locations C_Neutral and clears Enemy.
	/// </summary>
	public void Tofrend(){
		if (RelativeValue [MS.GetComponent<Main_Scripts> ().MyIdentifer] >= -2500) {
			GameObject[] Squades = GameObject.FindGameObjectsWithTag ("Squade");
			for (int sq = 0; sq < Squades.Length; sq++) {
				if (Squades [sq].GetComponent<GP_Squade_Scripts> ().NameGroup == s_NameGroup) {
					Squades [sq].GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Neutral;
					Squades [sq].GetComponent<GP_Squade_Scripts> ().Enemy = false;
				}
			}
			GameObject[] Locals = GameObject.FindGameObjectsWithTag ("Local");
			for (int sq = 0; sq < Locals.Length; sq++) {
				if (Locals [sq].GetComponent<GP_Local_Scripts> ().LocalGroupZahvatchik == s_NameGroup) {
					Locals [sq].GetComponent<Image> ().color = MS.GetComponent<Main_Scripts> ().C_Neutral;
					Locals [sq].GetComponent<GP_Local_Scripts> ().Enemy = false;
				}
			}
		}
	}

	/// <summary>
	/// For a bot, the lost base is released and the first "Local" this group still holds becomes
	/// the new base. Setting sq to 500 ends the search. If nothing is found, Base stays null and
	/// BotActive false, so Check_Population spawns nothing. For the player, Main_Scripts handles
	/// the loss.
	/// </summary>
	public void BaseZahvachenna(){
		if (Bot) {
			Base.GetComponent <GP_Local_Scripts>().BaseGroup = string.Empty; 
			Base = null;
			BotActive = false;
			GameObject[] Locals = GameObject.FindGameObjectsWithTag ("Local");
			for (int sq = 0; sq < Locals.Length; sq++) {
				if (Locals [sq].GetComponent<GP_Local_Scripts> ().LocalGroupZahvatchik == s_NameGroup) {
					Base = Locals [sq].gameObject;
					Locals [sq].GetComponent<GP_Local_Scripts> ().BaseGroup = s_NameGroup;
					BotActive = true;
					sq = 500;
				}
			}
		} else {
			MS.GetComponent<Main_Scripts> ().ZahvalMyBase();
		}
	}

	/// <summary>
	/// Recounts from zero, so repeated calls never accumulate.
	/// </summary>
	public void Check_MyLocal(){
		GameObject[] Locals= GameObject.FindGameObjectsWithTag("Local");
		ZahvatPosition = 0;
		for (int ac = 0; ac < Locals.Length; ac++) {
			if (Locals [ac].GetComponent<GP_Local_Scripts> ().LocalGroupZahvatchik == s_NameGroup) {
				ZahvatPosition++;
			}
		}
	}

	/// <summary>
	/// Random.Range(1, 3) returns 1 or 2, giving a 50% chance to release the first defending squad
	/// of this group, which drops defence, retargets and moves. Setting sq to 1000 ends the search.
	/// </summary>
	public void Squde_ToZone(){
		bool ToZone = true;
		int rnd = Random.Range (1, 3);
		if (rnd == 1) {
			GameObject[] Squads = GameObject.FindGameObjectsWithTag ("Squade");
			for (int sq = 0; sq < Squads.Length; sq++) {
				if (Squads [sq].GetComponent<GP_Squade_Scripts> ().NameGroup == s_NameGroup 
					& Squads [sq].GetComponent<GP_Squade_Scripts> ().StayDefence == ToZone) {
					Squads [sq].GetComponent<GP_Squade_Scripts> ().StayDefence = false;
					Squads [sq].GetComponent<GP_Squade_Scripts> ().Retarget ();
					Squads [sq].GetComponent<GP_Squade_Scripts> ().Move = true;
					sq = 1000;
				}
			}
		}
	}
}
