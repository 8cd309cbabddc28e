/*
 * Controls one squad on the map: its stats, its response to pointer input and its fights.
 * ResetSquadeOne looks up scene objects and registers the squad in its group's on-map count.
 * Refresh_Weapon_Armore derives range, attack timing, damage and health from the weapon and armour
 * prefabs, then applies artifact bonuses. Dragging one of the player's squads draws a line, and on
 * release it moves the Mover target so the warriors walk there. Triggers start fights, Update
 * fires shots on a timer and subtracts damage directly from the enemy's Health, and Death updates
 * counters, rewards the killer and destroys the squad root.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Squade_Warrior : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler, IDragHandler {

	/// <summary>
	/// Countdown to the next artifact tick; the first tick comes after 3 seconds, later ones every
	/// 5.
	/// </summary>
	private float ArtWorkTime = 3.0f;

	public int AutoMed;
	public int Messagedsend;
	public bool Fight;
	public GameObject EnemySquade;
	public int Index_Weapon;
	public int Index_Armore;
	public int Health;
	public int OldHealth;
	public int Damage;
	public int DamageWar;
	public int Index_Squade;
	public int Radiation;
	public int Hunger;
	public int ActivWarrior;
	public int MasterInt;
	public int Expirence;
	public int LevelSquade;

	//Артифакты
	public int AF_HP_Restore;
	public int AF_RAD_Restore;
	public int AF_HG_Restore;
	//Конец Артифактов

	//Навыки
	public int SquadeDefence;
	//Конец Навыков

	public GameObject Weapon;
	public GameObject Armore;
	public GameObject Radius; //Для KS

	public string Group_Pref;
	public string Group_Text;
	public string Squade_Classs;

	private GameObject AGC;
	private GameObject MS;
	private GameObject ITMP;
	private GameObject SquadeInformer; //Окно вывода информации
	private GameObject Bullet;

	public GameObject[] Warriors;

	private AudioSource F_SX_AS; //Добавлено для KS

	public GameObject[] Enemy_Warriors;


	public float AttakSP;
	public float AttackSPConst;
	private Vector3 MousPos;
	private Vector3 WorldPos;
	public float SppedMoveConst;

	private AudioClip WeaponSound; //Добавлено для KS
	public bool MySquade;
	public bool MoveSquade;
	public bool FightSquade;

	public Transform Mover;
	public GameObject SquadeMain;
	public GameObject ShopButton;
	public GameObject secretButton;
	public GameObject TechButton;
	public GameObject DeathButton;
	public GameObject LocalZahvat;
	public GameObject CollisionLocal;
	public GameObject TGC;

	public GameObject[] InventArray;

	public bool FindArt;
	public int ArtFind_Skills;
	public int RadResist;

	//Добавлено для KS
	public int UP_W_Range;
	public int UP_W_Damage;
	public int UP_A_Health;
	public int UP_A_Container;
	public int UP_A_RadResist;
	public float UP_W_ASpeed;
	public float TimeRadHit;
	//Добавлено для KS

	private LineRenderer MoveLiner;
	public bool Pick;
	public bool ArtHave;
	/// <summary>
	/// Artifact indices into ItemsScripts.ArtifactArray; entries equal to 999 are skipped.
	/// </summary>
	public int[] Artarray;



	public bool BlowSave; //Проверка на взрыв

	public bool MovesTrue;

	/// <summary>
	/// Move target saved by Move_Start, so a move interrupted by a fight can resume there.
	/// </summary>
	public Vector2 LastPos;




	public void ResetSquadeOne() 
	{
		F_SX_AS = GameObject.Find ("F_SX").GetComponent<AudioSource>();
		MS = GameObject.Find ("MS");
		MoveLiner = MS.GetComponent<Main_Scripts> ().MoveLiner;
		TGC = GameObject.Find (Group_Pref + "_GC");
		// Each call adds one to the group's on-map count for this squad type, and Death subtracts
		// it again.
		TGC.GetComponent<Group_Scripts> ().SquadeOnMapNowArray [Index_Squade] += 1;
		AGC = GameObject.Find (MS.GetComponent<Main_Scripts>().text_NameGroupThis_Pref +"_GC");
		SquadeInformer = MS.GetComponent<Main_Scripts> ().SquadeInformer.gameObject;
		Group_Text = TGC.GetComponent<Group_Scripts> ().Group_Name_Text;
		// A squad belongs to the player when its group prefix matches the player's group prefix.
		if (Group_Pref == MS.GetComponent<Main_Scripts> ().text_NameGroupThis_Pref) 
		{
			MySquade = true;
		}
		RefreshColor ();
	}

	public void RefreshColor () 
	{
		for (int n = 0; n < Warriors.Length; n++) 
		{
			Warriors [n].GetComponent<Image>().color = TGC.GetComponent<Group_Scripts> ().ColorToActor;
		}
		// Every warrior gets the group colour, but only the first ActivWarrior are enabled, each
		// with its speed jittered by -0.005 to +0.002; SppedMoveConst 0.05 gives 0.045 to 0.052.
		for (int i = 0; i < ActivWarrior; i++) 
		{
			Warriors [i].GetComponent<Image>().color = TGC.GetComponent<Group_Scripts> ().ColorToActor;
			Warriors [i].GetComponent<WarriorScripts> ().Movespeed = SppedMoveConst + Random.Range(-0.005f, 0.002f);
			Warriors [i].SetActive (true);
		}
	}

	public void RefreshArtEffect()
	{
		// Bonuses are added onto the current totals, so ITMP must already be set
		// (Refresh_Weapon_Armore sets it before calling here), and the sums grow with each call.
		for(int n = 0; n < Artarray.Length; n++)
		{
			if(Artarray[n] != 999)
			{
				ArtHave = true;
				AF_HP_Restore += ITMP.GetComponent<ItemsScripts>().ArtifactArray[Artarray[n]].GetComponent<Artifact_Scripts>().HP_RES;
				AF_RAD_Restore += ITMP.GetComponent<ItemsScripts>().ArtifactArray[Artarray[n]].GetComponent<Artifact_Scripts>().RAD_RESTORE;
				AF_HG_Restore += ITMP.GetComponent<ItemsScripts>().ArtifactArray[Artarray[n]].GetComponent<Artifact_Scripts>().HUNGER_RESTORE;
				RadResist += ITMP.GetComponent<ItemsScripts>().ArtifactArray[Artarray[n]].GetComponent<Artifact_Scripts>().RADRESIST_ADD;
				for (int i = 0; i < Warriors.Length; i++) 
				{
					// The movement bonus goes to every warrior in the array, including inactive
					// ones.
					Warriors [i].GetComponent<WarriorScripts>().Movespeed += ITMP.GetComponent<ItemsScripts>().ArtifactArray[Artarray[n]].GetComponent<Artifact_Scripts>().MOVE_ADD;;
				}
			}
		}
	}

	public void Refresh_Weapon_Armore () 
	{
		ITMP = GameObject.FindWithTag ("Items");
		Weapon = ITMP.GetComponent<ItemsScripts>().WeaponArray [Index_Weapon].gameObject;
		Armore = ITMP.GetComponent<ItemsScripts>().ArmoreArray [Index_Armore].gameObject;

		//Изменено ДЛЯ KS----------------------------------
		GetComponent<CircleCollider2D>().radius = Weapon.GetComponent<WeaponScripts>().RadiuceWeapon; //Изменено для KS
		// The collider radius is the weapon radius plus UP_W_Range; it serves as the contact
		// trigger and as the size of the displayed range circle.
		GetComponent<CircleCollider2D>().radius += UP_W_Range;
		AttakSP = Weapon.GetComponent<WeaponScripts> ().AttackSpeed;
		WeaponSound = Weapon.GetComponent<WeaponScripts> ().ShootClip;
		// AttackSPConst is the reload period reused after every shot; AttakSP starts at the bare
		// weapon speed, so the first shot does not include UP_W_ASpeed.
		AttackSPConst = AttakSP + UP_W_ASpeed;
		Bullet = Weapon.GetComponent<WeaponScripts> ().PrefabBullet;
		DamageWar = Weapon.GetComponent<WeaponScripts>().Damage;
		DamageWar += UP_W_Damage;
		RadResist += UP_A_RadResist;

		// With MasterInt other than 999, totals scale by 5, otherwise by ActivWarrior. For
		// example, HealthAdd 30, three warriors and UP_A_Health 10 give Health 100, which also
		// becomes OldHealth, the cap for artifact healing.
		if (MasterInt != 999) 
		{
			Damage = DamageWar * 5;
			Health = Armore.GetComponent<ArmoreScripts> ().HealthAdd * 5;
			Health += UP_A_Health;
			OldHealth = Health;
		} 
		else
		{
			Damage = DamageWar * ActivWarrior;
			Health = Armore.GetComponent<ArmoreScripts> ().HealthAdd * ActivWarrior;
			Health += UP_A_Health;
			OldHealth = Health;
		}
		//Изменено ДЛЯ KS----------------------------------
		RefreshArtEffect ();
	}

	public void OnPointerClick(PointerEventData eventData) 
	{
		// Monster squads open no left-panel info when clicked.
		if (Group_Pref != "Monster") 
		{
			MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<LeftPanelScripts>().Squade_Informer = this.gameObject;
			if (MySquade) 
			{
				MS.GetComponent<Main_Scripts> ().LeftPanel.GetComponent<LeftPanelScripts> ().Show_Info_Squade ();
			}
			else
			{
				MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<LeftPanelScripts>().Show_Info_NoMySquade();
			}
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// While the pointer is held, the informer panel sits at the squad's screen position and is
		// bound to this squad.
		SquadeInformer.transform.position = Camera.main.WorldToScreenPoint (this.transform.position);
		SquadeInformer.GetComponent<SquadeInformerPanelScripts> ().SquadeInformer = this.gameObject;
		SquadeInformer.SetActive (true);
		Pick = true;
		if (MS.GetComponent<Main_Scripts>().Setting_Rangeshow == 1) 
		{
			Radius.SetActive (true);
			// The range image is sized to the collider's diameter, twice its radius.
			float sizesRant = GetComponent<CircleCollider2D>().radius * 2;
			Radius.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sizesRant, sizesRant); //Изменено для KS
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (MySquade) 
		{
			MoveLiner.enabled = true;
			// Both line ends start at the squad; OnDrag moves the far end, and Update keeps the
			// near end on the squad while Pick is set.
			MoveLiner.SetPosition (0, transform.position);
			MoveLiner.SetPosition (1, transform.position);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		// WorldPos is the last point seen by OnDrag; a drag ending within 0.15 units of the squad
		// only hides the line.
		if (MySquade && Vector2.Distance(transform.position, WorldPos) > 0.15f) 
		{
			if(Group_Pref == "Monster")
			{
				TGC.GetComponent<Monster_Replicator>().Say_Move_Monster(Index_Squade);
			}
			else
			{
				TGC.GetComponent<Group_Scripts> ().Say_Move_Squade ();
			}

			MoveLiner.enabled = false;
			// Mover is set before Move_Start so that Move_Start stores this new target as LastPos.
			Mover.position = WorldPos;
			Move_Start ();
		}
		else
		{
			MoveLiner.enabled = false;
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		Radius.SetActive (false);
		Pick = false;
		Radius.SetActive (false);
		// HideInfo clears the informer only if it still points at this squad, leaving another
		// squad's info open.
		HideInfo ();

	}
		
	private void HideInfo()
	{
		if (SquadeInformer.GetComponent<SquadeInformerPanelScripts> ().SquadeInformer == this.gameObject) 
		{
			SquadeInformer.GetComponent<SquadeInformerPanelScripts> ().SquadeInformer = null;
			SquadeInformer.SetActive (false);
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (MySquade) 
		{
			MousPos = Input.mousePosition;
			WorldPos = Camera.main.ScreenToWorldPoint (MousPos);
			MoveLiner.SetPosition (1, WorldPos);
			// Texture tiling follows line length at ten repeats per world unit, so the pattern
			// keeps its scale as the line stretches.
			MoveLiner.materials [0].SetTextureScale ("_MainTex", new Vector2 (Vector2.Distance (transform.position, WorldPos) * 10, 1));
		}
	}

	public void Fight_Start ()
	{
		// Announcements are made only for the player's squads with Messagedsend equal to 1.
		if (MySquade && Messagedsend == 1) 
		{
			if(Group_Pref == "Monster")
			{
				TGC.GetComponent<Monster_Replicator>().Say_Attack_Monster(Index_Squade);
			}
			else
			{
				TGC.GetComponent<Group_Scripts> ().Say_Attack_Squade ();
			}
			MS.GetComponent<Main_Scripts> ().Message_Fight_MySquade (this.gameObject);
		}
		// A moving squad halts to fight, and MovesTrue remembers this so Fight_Stop can resume the
		// move.
		if (MoveSquade) 
		{
			MovesTrue = true;
			Move_Stop ();
		}

		if (EnemySquade.tag == "Squade") 
		{
			// Enemy warriors are copied by index, and inactive ones leave their slot as it was;
			// Update later picks a random slot below the enemy's count.
			for (int i = 0; i < EnemySquade.GetComponent<Squade_Warrior> ().ActivWarrior; i++) {
				if (EnemySquade.GetComponent<Squade_Warrior> ().Warriors [i].activeSelf) {
					Enemy_Warriors [i] = EnemySquade.GetComponent<Squade_Warrior> ().Warriors [i];
				}
			}	
		}
		if (EnemySquade.tag == "Monster") 
		{
			for (int i = 0; i < EnemySquade.GetComponent<MonsterNPC_Scripts> ().ActiveWarriors; i++) {
				if (EnemySquade.GetComponent<MonsterNPC_Scripts> ().Warriors [i].activeSelf) {
					Enemy_Warriors [i] = EnemySquade.GetComponent<MonsterNPC_Scripts> ().Warriors [i];
				}
			}
		}
		if (EnemySquade.tag == "Tower") 
		{
			for (int i = 0; i < EnemySquade.GetComponent<Tower_Scripts> ().MyWarriors.Length; i++) {
				if (EnemySquade.GetComponent<Tower_Scripts> ().MyWarriors [i].gameObject.activeSelf) {
					Enemy_Warriors [i] = EnemySquade.GetComponent<Tower_Scripts> ().MyWarriors [i].gameObject;
				}
			}
		}
		if (EnemySquade.tag == "Logovo") 
		{
			// A lair has no warriors, so every slot targets the lair object itself.
			for (int i = 0; i < Enemy_Warriors.Length; i++) 
			{
				Enemy_Warriors [i] = EnemySquade.gameObject;
			}
		}


		Fight = true;

	}

	public void Fight_Stop ()
	{
		// Every fight end raises Hunger by one.
		Hunger++;
		for (int i = 0; i < Warriors.Length; i++)
		{
			// Clears as many target slots as this squad has warriors, so Enemy_Warriors must be at
			// least that long.
			Enemy_Warriors [i] = null;
		}
		Fight = false;
		// Only squads with SquadeDefence 0 resume an interrupted move, heading back to LastPos.
		if (SquadeDefence == 0 && MovesTrue) 
		{
			Move_Start (true);
			MovesTrue = false;
		}
	}

	public void Move_Start (bool Poslast = false)
	{
		// Poslast true restores the saved target; otherwise the current target is saved for a
		// later resume.
		if (Poslast) 
		{
			Mover.position = LastPos;
		} 
		else 
		{
			LastPos = Mover.position;
		}
		for (int i = 0; i < Warriors.Length; i++)
		{
			Warriors [i].GetComponent<WarriorScripts> ().Move = true; 
		}
		MoveSquade = true;
	}

	public void Move_Stop ()
	{
		for (int i = 0; i < Warriors.Length; i++)
		{
			Warriors [i].GetComponent<WarriorScripts> ().Move = false;
		}
		MoveSquade = false;
	}

	void Update ()
	{

		//Пул обновления артифактов
		if (MySquade) 
		{
			//Радиация варов-------------------
			if (Radiation > 0) 
			{
				// Radiation costs its own value in Health every 5 seconds.
				TimeRadHit -= Time.deltaTime;
				if (TimeRadHit <= 0) 
				{
					TimeRadHit = 5;
					Health -= Radiation;
				}
			}

			//Радиация варов-------------------

			if (ArtHave) 
			{
				ArtWorkTime -= Time.deltaTime;
				if (ArtWorkTime <= 0) 
				{
					ArtWorkTime = 5.0f;
					Health += AF_HP_Restore;
					// Artifact healing never lifts Health above OldHealth, and Radiation is kept
					// between 0 and 15.
					Health = Mathf.Clamp (Health, 0, OldHealth);
					Radiation += AF_RAD_Restore;
					Radiation = Mathf.Clamp (Radiation, 0, 15);
				}
			}
		}

		//Прорисовка дуги
		if (Pick) 
		{
			MoveLiner.SetPosition (0, transform.position);
		}

		//Проверка смерти
		if (Health <= 0) 
		{
			// Health at or below 0 from any source, whether shots or radiation, leads to Death
			// here.
			Death ();
		}

		//Процесс атак
		if (Fight) 
		{
			if (EnemySquade) {
				AttakSP -= Time.deltaTime;
				// The countdown resets to AttackSPConst minus 0.005 to 0.007 seconds, adding
				// jitter between shots.
				if (AttakSP <= 0) {
					AttakSP = AttackSPConst; //Изменено для KS
					AttakSP += Random.Range (-0.005f, -0.007f);
					// The bullet starts at a random active warrior (the integer Range excludes its
					// upper bound) and is only visual: it is destroyed after 0.5 s, and damage is
					// applied at once below.
					GameObject Strela = Instantiate (Bullet, Warriors [Random.Range (0, ActivWarrior)].transform.position, Quaternion.identity) as GameObject;
					Destroy (Strela, 0.5f);
					if (EnemySquade.tag == "Squade") 
					{
						Strela.GetComponent<BulletScripts> ().Target = Enemy_Warriors [Random.Range (0, EnemySquade.GetComponent<Squade_Warrior> ().ActivWarrior)].transform.position;
						// Each shot removes one weapon's DamageWar from the enemy's pooled Health,
						// not this squad's total Damage.
						EnemySquade.GetComponent<Squade_Warrior> ().Health -= DamageWar;
						// Range(0, 2) yields 0 or 1, so about half the shots play a sound: the
						// weapon's own clip if a player's squad is involved, otherwise one of the
						// first 15 clips in WarfareClipArray.
						int sx = Random.Range(0, 2);
						if(sx == 1)
						{
							if(MySquade || EnemySquade.GetComponent<Squade_Warrior>().MySquade)
							{
								F_SX_AS.PlayOneShot(WeaponSound);
							}
							else
							{
								F_SX_AS.PlayOneShot(MS.GetComponent<Main_Scripts>().WarfareClipArray[Random.Range(0,15)]);
							}
						}
					}
					if (EnemySquade.tag == "Logovo") 
					{
						Strela.GetComponent<BulletScripts> ().Target = EnemySquade.transform.position;
						EnemySquade.GetComponent<Monster_Local_Scripts> ().HealthLogovo -= DamageWar;
						EnemySquade.GetComponent<Monster_Local_Scripts> ().CheckHealth(this.gameObject);
						int sx = Random.Range(0, 2);
						if(sx == 1)
						{
							if(MySquade)
							{
								F_SX_AS.PlayOneShot(WeaponSound);
							}
							else
							{
								F_SX_AS.PlayOneShot(MS.GetComponent<Main_Scripts>().WarfareClipArray[Random.Range(0,15)]);
							}
						}
					}
					if (EnemySquade.tag == "Tower") 
					{
						Strela.GetComponent<BulletScripts> ().Target = Enemy_Warriors [Random.Range (0, EnemySquade.GetComponent<Tower_Scripts> ().MyWarriors.Length)].transform.position;
						EnemySquade.GetComponent<Tower_Scripts> ().Health -= DamageWar;
						EnemySquade.GetComponent<Tower_Scripts> ().CheckHP();
						int sx = Random.Range(0, 2);
						if(sx == 1)
						{
							if(MySquade)
							{
								F_SX_AS.PlayOneShot(WeaponSound);
							}
							else
							{
								F_SX_AS.PlayOneShot(MS.GetComponent<Main_Scripts>().WarfareClipArray[Random.Range(0,15)]);
							}
						}
					}

					if(EnemySquade.tag == "Monster")
					{
						Strela.GetComponent<BulletScripts> ().Target = Enemy_Warriors [Random.Range (0, EnemySquade.GetComponent<MonsterNPC_Scripts> ().ActiveWarriors)].transform.position;
						EnemySquade.GetComponent<MonsterNPC_Scripts> ().Health -= DamageWar;
						EnemySquade.GetComponent<MonsterNPC_Scripts> ().Check_Health ();
						int sx = Random.Range (0, 2);
						if (sx == 1) {
							if (MySquade) {
								F_SX_AS.PlayOneShot (WeaponSound);
							} else {
								F_SX_AS.PlayOneShot (MS.GetComponent<Main_Scripts> ().WarfareClipArray [Random.Range (0, 15)]);
							}
						}
					}
				}
			}
			else 
			{
				// A destroyed enemy compares as null in Unity, and that ends the fight.
				Fight_Stop ();
			}
		}
	}

	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (Coll.tag == "Warrior") 
		{
			// Contact with a warrior is handed to Main_Scripts.Check_Fight along with that
			// warrior's Core object.
			MS.GetComponent<Main_Scripts>().Check_Fight (this.gameObject, Coll.gameObject.GetComponent<WarriorScripts>().Core);
		}
		// Lairs are attacked on contact unless the player's group has MonolithBlock set.
		if (Coll.tag == "Logovo" & !MS.GetComponent<Main_Scripts>().MGC.GetComponent<Group_Scripts>().MonolithBlock) 
		{
			EnemySquade = Coll.gameObject;
			Fight_Start ();
		}
	}

	void OnTriggerExit2D(Collider2D Coll)
	{
		// Leaving a collider ends the fight only when that collider belongs to the current enemy.
		if (Coll.tag == "Warrior" && EnemySquade != null && Coll.gameObject.GetComponent<WarriorScripts>().Core == EnemySquade) 
		{
			Fight_Stop ();
		}
		if (Coll.tag == "Logovo" && EnemySquade != null && EnemySquade == Coll.gameObject) 
		{
			Fight_Stop ();
		}

	}

	public void Death ()
	{
		// The informer is released first so it does not stay bound to a destroyed squad.
		HideInfo ();
		if (Group_Pref != "Monster") 
		{
			MS.GetComponent<Main_Scripts>().Create_Death_Stalkere (Warriors [0].transform.position, ActivWarrior, Index_Squade);
		}
		else
		{
			MS.GetComponent<Main_Scripts>().Create_Death_Monster (Warriors [0].transform.position, ActivWarrior, Index_Squade);
		}
		// When the last warrior of a master squad (MasterInt below 5) dies, its MasterArray slot
		// is set to 2, a state the hiring entry shows with its create button disabled.
		if (ActivWarrior == 1 && MasterInt < 5) 
		{
			TGC.GetComponent<Group_Scripts>().MasterArray[MasterInt] = 2;
			if(TGC.GetComponent<Group_Scripts>().MonolithBlock & MySquade) //Изменено для KS
			{
				// The message is stored in PlayerPrefs under Wmes_ plus the running MesCount,
				// which is then increased.
				PlayerPrefs.SetString("Wmes_" + MS.GetComponent<Main_Scripts>().MesCount, MS.GetComponent<Main_Scripts>().Save_Loader.GetComponent<SaveLoadGame_Scr>().Event_Text[215]);
				MS.GetComponent<Main_Scripts>().MesCount++;
				MS.GetComponent<Main_Scripts>().ResMesCountInfo();
			}
		}
		TGC.GetComponent<Group_Scripts> ().SquadeOnMapNowArray [Index_Squade] -= 1;

		if(MS.GetComponent<Main_Scripts>().Skill > 1)
		{
			// When Skill exceeds 1, each loss makes the group request a new squad, with
			// MyIndexCreaters picked from 1 to 3.
			TGC.GetComponent<Group_Scripts>().MyIndexCreaters = Random.Range(1,4);
			TGC.GetComponent<Group_Scripts>().CallSquadeCreate();
		}
		if(SquadeDefence == 1)
		{
			TGC.GetComponent<Group_Scripts>().SquadeonDefenceVal--;
		}

		if (MySquade) 
		{
			MS.GetComponent<Main_Scripts> ().LeftPanel.GetComponent<LeftPanelScripts> ().CheckDeathMe (this.gameObject);
			if (Messagedsend == 1) 
			{
				MS.GetComponent<Main_Scripts> ().Message_Dead_MySquade (this.gameObject); //Изменено для KS

				if(Group_Pref == "Monster")
				{
					TGC.GetComponent<Monster_Replicator>().Say_Move_Monster(Index_Squade);
				}
				else
				{
					TGC.GetComponent<Group_Scripts>().Say_Death_Squade();
				}
			}
		}
		else if (EnemySquade && EnemySquade.tag == "Squade" && EnemySquade.GetComponent<Squade_Warrior> ().MySquade) 
		{
		//Изменено для KS------------------
			if(AGC.GetComponent<Group_Scripts>().Group_Name_Pref != "Monster")
			{
				// A kill by one of the player's squads is announced for the player's group and for
				// the dead squad's group, each unless it is Monster.
				AGC.GetComponent<Group_Scripts>().Say_Kill_Squade ();
			}

			if (TGC.GetComponent<Group_Scripts> ().Group_Name_Pref != "Monster") 
			{
				TGC.GetComponent<Group_Scripts> ().Say_Death_Squade ();
			}

			MS.GetComponent<Main_Scripts>().Message_MeKillEnemy(EnemySquade.gameObject);
		//Изменено для KS------------------
		}
		if(EnemySquade && EnemySquade.tag == "Squade")
		{
			if(EnemySquade.GetComponent<Squade_Warrior>().Group_Pref == "Monster")
			{
				// A monster killer regains a third of its OldHealth, capped at OldHealth;
				// OldHealth 90 heals 30.
				EnemySquade.GetComponent<Squade_Warrior>().Health += (EnemySquade.GetComponent<Squade_Warrior>().OldHealth / 3);
				EnemySquade.GetComponent<Squade_Warrior>().Health = Mathf.Clamp(EnemySquade.GetComponent<Squade_Warrior>().Health, 0, EnemySquade.GetComponent<Squade_Warrior>().OldHealth);
			}
			EnemySquade.GetComponent<Squade_Warrior>().Fight_Stop();
			GameObject TemGC = GameObject.Find(EnemySquade.GetComponent<Squade_Warrior>().Group_Pref + "_GC");
			if(TemGC)
			{
				TemGC.GetComponent<Group_Scripts>().Kill++;
				// The killer's group gains a kill, and the killer gains 25 to 29 experience.
				EnemySquade.GetComponent<Squade_Warrior>().Expirence += Random.Range(25, 30);
				MS.GetComponent<Main_Scripts>().CheckNPCToExp(EnemySquade);
			}
		}

		if (LocalZahvat) 
		{
			// LocalZahvat is notified through divzahvat and then cleared.
			LocalZahvat.GetComponent<Local_Scripts>().divzahvat();
			LocalZahvat = null;
		}
		// The squad root SquadeMain is destroyed last, after all counters and notifications are
		// done.
		Destroy (SquadeMain.gameObject);
	}


}
