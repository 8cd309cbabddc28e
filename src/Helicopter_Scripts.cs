/*
 * Drives one helicopter: it turns its rotor, flies toward Pos_Target while facing its heading, and
 * shoots at a target it picks up through its trigger collider. A gunship attacks either
 * enemy-coloured squads or monsters, depending on AttackMonster. A trooper helicopter never
 * attacks; when it reaches MoveTarget it drops one defence squad for the group named by
 * PrefCallerGroup. After reaching MoveTarget, either kind heads 300 units further up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Helicopter_Scripts : MonoBehaviour
{
	public Transform MyHelixc; 
	public bool Move; 
	public bool Attack; 
	public bool AttackMonster; 
	public Vector3 Pos_Target; 
	public float Movespeed; 
	public float RotSpeed; 
	/// <summary>
	/// Countdown to the next shot; it is refilled from TTAOld after each shot.
	/// </summary>
	public float TTA; 
	public float TTAOld; 
	public AudioClip SoundHelic; 
	public AudioClip SoundShoot; 
    public AudioClip Sound_MutandDown;
	public AudioClip Sound_We_go; 
	public GameObject BulletHelicopter; 
	public GameObject AttackTarget; 
	public GameObject MoveTarget; 
	public int HeliDamage; 
	AudioSource N_AS; 
	public AudioClip[] Array_AttackStart; 
	public AudioClip[] Array_enemyHide; 
	public float TimeHeli; 
	public bool Trooper; 
	public bool TrooperComplete; 
	public GameObject SquadeSturmerPrefab; 
	public string PrefCallerGroup;
	GameObject MS; 
	
	void Start ()
	{
		MS = GameObject.Find ("MS");
		N_AS = gameObject.GetComponent<AudioSource>();
		// A missing SE_VOL key gives 0, which mutes the helicopter.
		N_AS.volume = PlayerPrefs.GetFloat("SE_VOL");
		N_AS.clip = SoundHelic;
		N_AS.Play();
		if (!Trooper)
		{
			N_AS.PlayOneShot(Sound_We_go);
		}
		else 
		{
			// Troopers do not announce themselves and get a trigger radius of 5.
			gameObject.GetComponent<CircleCollider2D>().radius = 5;
		}
	}
	
	void Update () 
	{
		// Attack alone is not enough: once the target is destroyed the test fails, and
		// OnTriggerStay2D can then pick a new one.
		if(Attack && AttackTarget)
		{
			TTA -= Time.deltaTime;
			if(TTA <= 0)
			{
				TTA = TTAOld;
				GameObject BU = Instantiate(BulletHelicopter, transform.position, Quaternion.identity) as GameObject;
				// The bullet is only visual; it flies toward the position the target had when
				// fired and is removed after 0.5 seconds.
				BU.GetComponent<BulletScripts>().speedbullet = 15;
				BU.GetComponent<BulletScripts>().Target = AttackTarget.transform.position;
				Destroy(BU, 0.5f);
				// Damage is applied at once, when the shot is fired, and only to Squade or Monster
				// tags; only monsters get an explicit health check here.
				if(AttackTarget.tag == "Squade")
				{
					AttackTarget.GetComponent<Squade_Warrior>().Health -= HeliDamage;	
				}
				if(AttackTarget.tag == "Monster")
				{
					AttackTarget.GetComponent<MonsterNPC_Scripts>().Health -= HeliDamage;	
					AttackTarget.GetComponent<MonsterNPC_Scripts>().Check_Health();
				}
				N_AS.PlayOneShot(SoundShoot);
			}
		}
		
		// The rotor turns every frame, whether the helicopter is moving or not.
		MyHelixc.transform.Rotate(Vector3.forward, RotSpeed * Time.deltaTime);
		if (Move)
		{
			transform.position = Vector2.MoveTowards(transform.position, Pos_Target, Movespeed * Time.deltaTime);
			Vector3 difference = Pos_Target - transform.position;
			// The heading comes from atan2 of the offset; once Pos_Target is reached the offset is
			// zero and the angle becomes 0, pointing along +x.
			float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Euler(0f, 0f, rotationZ);
		}	
	}
	
	void OnTriggerStay2D(Collider2D Coll)
	{
		// Picks a target only while it has none, so a current target is kept until it is gone.
		if(AttackTarget == null & !Trooper)
		{
			// Squads count as enemies only when the first warrior's Image colour exactly matches
			// Main_Scripts.C_Enemy.
			if (Coll.tag == "Squade" & !AttackMonster && Coll.gameObject.GetComponent<Squade_Warrior>().Warriors[0].GetComponent<Image>().color == MS.GetComponent<Main_Scripts>().C_Enemy)
			{
				AttackTarget = Coll.gameObject;
				Attack = true;
			}
			if (Coll.tag == "Monster" & AttackMonster )
			{
				AttackTarget = Coll.gameObject;
				Attack = true;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D Coll)
	{
		// Unlike OnTriggerStay2D, entering a collider replaces any current target.
		if (Coll.tag == "Squade" & !AttackMonster & !Trooper  && Coll.gameObject.GetComponent<Squade_Warrior>().Warriors[0].GetComponent<Image>().color == MS.GetComponent<Main_Scripts>().C_Enemy)
		{
			AttackTarget = Coll.gameObject;
			Attack = true;
			if(AttackTarget)
			{
				// Random.Range with ints excludes 7, so the callout plays on about one entry in
				// seven.
				int R = Random.Range(0, 7);
				if(R == 2)
				{
					N_AS.PlayOneShot(Array_AttackStart[Random.Range(0, Array_AttackStart.Length)]);
				}
			}
			else
			{
				N_AS.PlayOneShot(Array_AttackStart[Random.Range(0, Array_AttackStart.Length)]);
			}
		}
		
		if (Coll.tag == "Monster" & AttackMonster & !Trooper)
		{
			AttackTarget = Coll.gameObject;
			Attack = true;
			
			if(AttackTarget)
			{
				int R = Random.Range(0, 7);
				if(R == 2)
				{
					N_AS.PlayOneShot(Array_AttackStart[Random.Range(0, Array_AttackStart.Length)]);
				}
			}
			else
			{
				N_AS.PlayOneShot(Array_AttackStart[Random.Range(0, Array_AttackStart.Length)]);
			}
		}
		
		// MoveTarget must be set before the helicopter touches any Local collider, or this line
		// throws.
		if (Coll.tag == "Local" && Coll.gameObject == MoveTarget.gameObject)
		{
			// Moves the goal 300 units up so the helicopter flies on past the location.
			Pos_Target = new Vector2(Pos_Target.x, Pos_Target.y + 300);	
			// TrooperComplete makes sure only one squad is dropped per flight.
			if(Trooper & !TrooperComplete)
			{
				TrooperComplete = true;
				SpawnSquade();
			}
		}
	}
	
	public void SpawnSquade()
	{
		GameObject SqG = Instantiate(SquadeSturmerPrefab, transform.position, Quaternion.identity) as GameObject;
		SqG.transform.SetParent(GameObject.Find("C_NPC").transform);
		SqG.transform.localScale = new Vector2(1,1); 
		GameObject SqUnit = SqG.transform.Find("Warrior_0").gameObject.GetComponent<WarriorScripts>().Core;
		SqUnit.GetComponent<Squade_Warrior>().Group_Pref = PrefCallerGroup;
		// The caller is looked up by the name PrefCallerGroup plus _GC and must carry
		// Group_Scripts.
		GameObject Caller = GameObject.Find (PrefCallerGroup + "_GC");
		// The name is built before Squade_Classs is copied from the caller, so it holds the class
		// the prefab already has.
		SqG.name = "Suqade_" + PrefCallerGroup + "_" + SqUnit.GetComponent<Squade_Warrior>().Squade_Classs;
		SqUnit.GetComponent<Squade_Warrior>().SquadeMain = SqG;
		SqUnit.GetComponent<Squade_Warrior>().Group_Pref = PrefCallerGroup;
		SqUnit.GetComponent<Squade_Warrior>().SquadeMain = SqG;
		SqUnit.GetComponent<Squade_Warrior>().Squade_Classs = Caller.GetComponent<Group_Scripts>().NameSquadeClass[3]; 
		SqUnit.GetComponent<Squade_Warrior>().Index_Weapon = Caller.GetComponent<Group_Scripts>().WeaponIndexSquade[3];
		SqUnit.GetComponent<Squade_Warrior>().Index_Armore = Caller.GetComponent<Group_Scripts>().ArmoreIndexSquade[3];
		SqUnit.GetComponent<Squade_Warrior>().SquadeDefence = 1; 
		SqUnit.GetComponent<Squade_Warrior>().Refresh_Weapon_Armore();
		SqUnit.GetComponent<Squade_Warrior>().ResetSquadeOne();
		SqUnit.GetComponent<Squade_Warrior>().Move_Start(false);
		TrooperComplete = true;
		// Needs the caller's Group_Scripts to have run Restart, since Say_Ready_Squade uses its
		// MS.
		Caller.GetComponent<Group_Scripts>().Say_Ready_Squade();
	}
}
