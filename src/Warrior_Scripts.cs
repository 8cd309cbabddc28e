/*
 * A map unit that moves toward MovePosition through a NavMeshAgent every frame and fires on a
 * timer while Attack is set. Its SphereCollider, sized to weapon range, starts an attack when a
 * hostile warrior or monster enters; the collider stays off during an attack and comes back on
 * when the target is lost. Incoming damage is cut by percent armour values, and a kill can award
 * experience before Death reports to group and squad objects. Drags on the player's own units set
 * a new move target under a flag marker. When IdGame is 3, moves, stops, attacks and positions are
 * also sent as "&"-joined messages through arena_listener.
 */
using System;
using Candlelight.UI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Warrior_Scripts : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IPointerDownHandler, IDragHandler, IEndDragHandler, IBeginDragHandler
{
	/// <summary>
	/// Resets attack state, then builds gear stats. MySquade must be set before the refresh calls,
	/// as create_new_squade does for the player's group.
	/// </summary>
	public void activate_warrior()
	{
		this.AttackTarget = null;
		this.Attack = false;
		this.my_collider = base.GetComponent<SphereCollider>();
		this.my_rect = base.GetComponent<RectTransform>();
		Loader.msc.AddedNavMesh(base.gameObject);
		this.my_agent = base.gameObject.GetComponent<NavMeshAgent>();
		this.my_agent.speed = 0f;
		this.Refresh_Weapon();
		this.Refresh_Armore();
		this.MySquade = (this.MySquade || this.IdGroups == Loader.lngc.IdGroup);
		this.my_collider.enabled = true;
		base.gameObject.SetActive(true);
	}

	public void HitRad(int Rad = 0)
	{
		// Damage is Rad minus RadResist percent of it, in integer maths: Rad 50 with RadResist 20
		// gives 50 - 1000/100 = 40. CheckHealth then runs with its default attacker id 999, so a
		// radiation death gives no reward.
		this.Health -= Rad - this.RadResist * Rad / 100;
		this.SquadeCore.GetComponent<Squade_Scripts>().checkToRad();
		this.CheckHealth();
	}

	public void Refresh_Weapon()
	{
		Weapon_Class weapon_Class = Loader.itmc.all_weapon[this.Index_Weapon];
		this.Damage_Weapon = weapon_Class.Damage + this.ef_WeaponDamage_Aded;
		// Speed_Weapon is the delay between shots. The random 0.01 to 0.02 gives two units with
		// the same weapon slightly different intervals.
		this.Speed_Weapon = weapon_Class.Speed + UnityEngine.Random.Range(0.01f, 0.02f);
		// The trigger radius equals the weapon range, so an enemy is detected at the same distance
		// that AttackdistCheck allows firing.
		this.my_collider.radius = weapon_Class.Range;
		this.RangeWeapon = weapon_Class.Range;
		this.Bullet = weapon_Class.Bullet;
		this.ShootAudio = weapon_Class.Shoot;
		if (this.MySquade)
		{
			// Percent bonus in integer maths, own squad only: damage 30 with up_attacking 10 gives
			// 30 + 300/100 = 33.
			this.Damage_Weapon += this.Damage_Weapon * Loader.msc.up_attacking / 100;
		}
	}

	public void Refresh_Armore()
	{
		Armore_Class armore_Class = Loader.itmc.all_armore[this.Index_Armore];
		this.Armore = armore_Class.Armore + this.ef_Arm_added_removed;
		this.RadResist = armore_Class.RadResist + this.ef_Res_added_removed;
		this.MutantArmore = armore_Class.ArmoreMutant + this.ef_MutantArmore;
		if (this.MySquade)
		{
			this.Armore += Loader.msc.up_defence_tactic;
		}
		// The clamp runs after the tactic bonus. Armour can never increase damage, and at 90 at
		// least a tenth of each hit still lands: a hit of 5 gives 5 - 450/100 = 1.
		this.Armore = Mathf.Clamp(this.Armore, 0, 90);
	}

	public void Shoot()
	{
		// nextFire is set before the target check, so a unit with no target also waits one
		// interval before trying again.
		this.nextFire = Time.time + this.Speed_Weapon;
		if (this.AttackTarget)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.Bullet, base.transform.position, Quaternion.identity);
			// The bullet aims at a point up to 0.1 off the target in x and z. Damage is applied
			// below at the moment of firing.
			gameObject.GetComponent<BulletScripts>().Target = this.AttackTarget.transform.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), 0f, UnityEngine.Random.Range(-0.1f, 0.1f));
			string tag = this.AttackTarget.tag;
			// Only "wrc" and "monster" targets take damage here. The shooter's group id goes with
			// the damage, so a kill can be credited.
			switch (tag)
			{
			case "wrc":
				this.AttackTarget.GetComponent<Warrior_Scripts>().GetDamage_stalker(this.Damage_Weapon, this.IdGroups, null);
				break;
			case "monster":
				this.AttackTarget.GetComponent<Monster_Scripts>().CheckHealth(this.Damage_Weapon, this.IdGroups);
				break;
			}
			// The full weapon sound plays for the player's squad or in mode 3; all other shots use
			// the distant-shot sound.
			if (this.MySquade || Loader.lngc.IdGame == 3)
			{
				MainMethods_Scripts.Weapon_Shoot(this.ShootAudio);
			}
			else
			{
				MainMethods_Scripts.WeapondistanceShoot();
			}
			this.AttackdistCheck();
			return;
		}
		this.SquadeCore.GetComponent<Squade_Scripts>().check_sq_all_stop();
	}

	private void AttackdistCheck()
	{
		// Range is measured between UI anchored positions. Out of range, the unit stops attacking.
		// If the target is lost or Attack is off, detection is re-enabled and the whole squad
		// stops.
		if (this.AttackTarget & this.Attack)
		{
			float Distance = Vector2.Distance(base.GetComponent<RectTransform>().anchoredPosition, this.AttackTarget.GetComponent<RectTransform>().anchoredPosition);
			if (Distance > this.RangeWeapon)
			{
				this.attack_stop();
			}
		}
		else
		{
			this.my_collider.enabled = true;
			this.SquadeCore.GetComponent<Squade_Scripts>().sq_all_stop();
		}
	}

	public void GetDamage_mutant(int DamageInpt = 0)
	{
		// MutantArmore is applied the same way as armour. Attacker id 999 means a mutant kill
		// gives no reward.
		this.Health -= DamageInpt - this.MutantArmore * DamageInpt / 100;
		this.CheckHealth(999);
	}

	public void GetDamage_stalker(int DamageInpt = 0, int IdGpAttacker = 999, Transform enemy = null)
	{
		// Damage 40 against Armore 25 removes 40 - 1000/100 = 30 health.
		this.Health -= DamageInpt - this.Armore * DamageInpt / 100;
		this.CheckHealth(IdGpAttacker);
	}

	public void CheckHealth(int IdGpAttacker = 999)
	{
		// A unit hit while idle gets its trigger back, so it can pick up attackers that enter its
		// range.
		if (!this.AttackTarget)
		{
			this.my_collider.enabled = true;
		}
		// The die flag lets the rewards and Death run only once, even if more hits arrive at or
		// below zero health.
		if (this.Health < 1 & !this.die)
		{
			this.die = true;
			if (IdGpAttacker != 999)
			{
				Loader.msc.AddExp(UnityEngine.Random.Range(15, 25), IdGpAttacker);
				// Influence and money go only to the player's group, and never in mode 3;
				// experience goes to any attacker group.
				if (IdGpAttacker == Loader.lngc.IdGroup & Loader.lngc.IdGame != 3)
				{
					Loader.msc.AddInf(UnityEngine.Random.Range(10, 25));
					Loader.msc.AddMoney(Loader.msc.reward_stkkil, IdGpAttacker);
				}
			}
			this.Death(false);
		}
	}

	private void Update()
	{
		if (this.my_agent)
		{
			// The destination is refreshed every frame. Stopping and moving are done through agent
			// speed, not by clearing the path.
			this.my_agent.SetDestination(this.MovePosition);
		}
		if (this.Attack && Time.time > this.nextFire)
		{
			this.Shoot();
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().SquadeInformer.GetComponent<SquadeInformerPanelScripts>().Informer = base.gameObject;
		Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().SquadeInformer.GetComponent<SquadeInformerPanelScripts>().NowTag = "Warrior";
		Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().SquadeInformer.gameObject.SetActive(true);
		if (this.MySquade)
		{
			// For the player's own units, a flag marker is placed at the current move target and
			// handed, with the agent, to the line renderer.
			this.Mark = UnityEngine.Object.Instantiate<GameObject>(Loader.msc.Prefab_Flag);
			this.Mark.transform.SetParent(Loader.lngc.MapCnvs);
			this.Mark.transform.position = this.MovePosition;
			this.Mark.transform.localScale = new Vector3(1f, 1f, 1f);
			this.Mark.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
			Loader.msc.LineRender.GetComponent<MoveLiner_Scripts>().reload_sq_informer(this.Mark, this.my_agent);
			if (this.SquadeCore.GetComponent<Squade_Scripts>().FingArt)
			{
				this.SquadeCore.GetComponent<Squade_Scripts>().FingArt.GetComponent<Animator>().SetTrigger("end");
			}
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().SquadeInformer.gameObject.SetActive(false);
		Loader.msc.m_circle_distane_attack.gameObject.SetActive(false);
		if (this.MySquade)
		{
			Loader.msc.LineRender.GetComponent<MoveLiner_Scripts>().Agent = null;
			Loader.msc.LineRender.gameObject.SetActive(false);
		}
		// Moving the squad core to first sibling places it before its siblings in UI draw order.
		this.SquadeCore.transform.SetAsFirstSibling();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().Informer = this.SquadeCore;
		Loader.lngc.GameUI.GetComponent<GameUI_Scripts>().Press_Open_Panel();
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (this.MySquade)
		{
			Loader.msc.LineRender.gameObject.SetActive(false);
			// Releasing the drag commits the move: the squad heads to MovePosition, plays the move
			// voice and, in mode 3, sends its position.
			this.SquadeCore.GetComponent<Squade_Scripts>().SquadeMoveStart(this.MovePosition);
			MainMethods_Scripts.Play_Squade_Move(Loader.msc.MGC.GetComponent<Groups_Scripts>().IdVoices);
			this.send_my_position();
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (this.MySquade)
		{
			// The mouse world point is flattened to y = 0 for both the move target and the marker.
			this.MousPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			this.MovePosition = new Vector3(this.MousPos.x, 0f, this.MousPos.z);
			if (this.Mark)
			{
				this.Mark.transform.position = new Vector3(this.MousPos.x, 0f, this.MousPos.z);
			}
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (this.MySquade)
		{
			Loader.msc.LineRender.GetComponent<MoveLiner_Scripts>().Agent = base.gameObject.GetComponent<NavMeshAgent>();
			Loader.msc.LineRender.gameObject.SetActive(true);
			// The squad is halted while the drag is in progress.
			this.SquadeCore.GetComponent<Squade_Scripts>().SquadeMoveStop();
			this.MovePosition = new Vector3(this.MousPos.x, 0f, this.MousPos.z);
		}
	}

	public void SetNewMovePos(Vector3 MovePos, bool dont_send = false)
	{
		this.MovePosition = MovePos;
		this.squade_move(false);
		if (Loader.lngc.IdGame == 3 & !dont_send)
		{
			// The format is "nmp&id&x&z". It is sent once with each flag value, and squade_move
			// above has already sent "str" in mode 3.
			string action_name = "nmp&" + this.my_mp_pl_id + "&" + this.MovePosition.x + "&" + this.MovePosition.z;
			arena_listener.send_message(action_name, false);
			arena_listener.send_message(action_name, true);
			this.send_my_position();
		}
	}

	public void squade_stop(bool dont_send = false)
	{
		// Only the speed drops to zero, so the destination is kept and squade_move resumes toward
		// it.
		this.my_agent.speed = 0f;
		if (!dont_send && Loader.lngc.IdGame == 3)
		{
			arena_listener.send_message("stp&" + this.my_mp_pl_id, false);
		}
	}

	public void squade_move(bool dont_send = false)
	{
		this.my_agent.speed = this.mspeed_def;
		if (!dont_send && Loader.lngc.IdGame == 3)
		{
			arena_listener.send_message("str&" + this.my_mp_pl_id, false);
		}
	}

	public void bot_under_attack(Transform Enemy)
	{
		// Only an idle unit turns toward its attacker; a unit already fighting keeps its target.
		if (!this.AttackTarget)
		{
			this.SetNewMovePos(Enemy.position, false);
		}
	}

	public void attack_start(Transform Target, bool dont_send = false)
	{
		this.AttackTarget = Target;
		this.Attack = true;
		// A disabled collider gets no trigger events, so OnTriggerEnter cannot retarget the unit
		// mid-fight. squade_stop is called with false, so mode 3 sends "stp" even when dont_send
		// is set.
		this.my_collider.enabled = false;
		this.squade_stop(false);
		if (Loader.lngc.IdGame == 3 & !dont_send)
		{
			arena_listener.send_message(string.Concat(new object[]
			{
				"atk&",
				this.my_mp_pl_id,
				"&",
				Target.GetComponent<Warrior_Scripts>().my_mp_pl_id
			}), true);
		}
		if (this.MySquade)
		{
			MainMethods_Scripts.Play_Squade_Attack(Loader.msc.MGC.GetComponent<Groups_Scripts>().IdVoices);
		}
	}

	public void attack_stop()
	{
		this.Attack = false;
		this.AttackTarget = null;
		this.squade_move(false);
		this.my_collider.enabled = true;
		// Outside mode 3, non-player units go back to their zone through their group's bot
		// controller.
		if (Loader.lngc.IdGame != 3 & !this.MySquade)
		{
			Loader.msc.AllGC[this.IdGroups].GetComponent<Bot_gc_Scripts>().Squade_go_to_zone(this.SquadeCore);
		}
	}

	public void OnTriggerEnter(Collider Coll)
	{
		string tag = Coll.tag;
		switch (tag)
		{
		case "warrior":
			// The warrior's collider sits on a child, so the Warrior_Scripts and group id are read
			// from its parent. checkFight decides whether the two groups are hostile.
			if (!this.Attack & Loader.msc.checkFight(this.IdGroups, Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().IdGroups))
			{
				this.attack_start(Coll.transform.parent, false);
				if (Loader.lngc.IdGame != 3)
				{
					// Outside mode 3 the target's squad is told who attacked, so it can respond.
					Coll.transform.parent.gameObject.GetComponent<Warrior_Scripts>().SquadeCore.GetComponent<Squade_Scripts>().squade_under_attack(base.transform);
				}
			}
			break;
		case "monster":
			if (!this.Attack)
			{
				this.attack_start(Coll.transform, false);
			}
			// The monster is told about this unit even when the unit is already busy with another
			// target.
			Coll.GetComponent<Monster_Scripts>().AttackStart(base.gameObject);
			break;
		}
	}

	public void send_my_position()
	{
		if (Loader.lngc.IdGame == 3)
		{
			// Sends "aps&id&x&y" with the unit's UI anchored position.
			arena_listener.send_message(string.Concat(new object[]
			{
				"aps&",
				this.my_mp_pl_id,
				"&",
				this.my_rect.anchoredPosition.x,
				"&",
				this.my_rect.anchoredPosition.y
			}), false);
		}
	}

	public void Death(bool dont_send = false)
	{
		if (this.Mark)
		{
			UnityEngine.Object.Destroy(this.Mark.gameObject);
		}
		if (this.MySquade)
		{
			Loader.msc.Add_New_Message_in_Histroy(this.NameWarrior + " " + Loader.lngc.EventsText[211]);
			MainMethods_Scripts.Play_Squade_Death(Loader.msc.MGC.GetComponent<Groups_Scripts>().IdVoices);
		}
		// The owning group's sector count drops by one for each death.
		this.GC.GetComponent<Groups_Scripts>().WarriorInSector--;
		// A corpse carrying the unit's weapon and armour indices appears with about 30 percent
		// chance.
		if (UnityEngine.Random.value > 0.7f)
		{
			Loader.msc.Create_DeathCorpse(this.Index_Weapon, this.Index_Armore, base.gameObject);
		}
		// Only mode 2 makes the survive and operation panels recount squads.
		switch (Loader.lngc.IdGame)
		{
		case 2:
			if (Loader.lngc.SurvivePanel)
			{
				Loader.lngc.SurvivePanel.GetComponent<Survive_Scripts>().checkSquades();
			}
			if (Loader.lngc.OperationPanel)
			{
				Loader.lngc.OperationPanel.GetComponent<Operation_Scripts>().checkSquades();
			}
			break;
		}
		// Only groups that have a Bot_gc_Scripts controller are asked to check for new warriors.
		if (Loader.msc.AllGC[this.IdGroups].GetComponent<Bot_gc_Scripts>())
		{
			Loader.msc.AllGC[this.IdGroups].GetComponent<Bot_gc_Scripts>().check_group_to_new_warriors();
		}
		// The squad destroys this object last, after all the reports above have read its state.
		this.SquadeCore.GetComponent<Squade_Scripts>().DestroyMe(base.gameObject);
	}

	public NavMeshAgent my_agent;

	/// <summary>
	/// While true, Update fires each time nextFire passes.
	/// </summary>
	public bool Attack;

	public Transform my_sq_icon;

	public GameObject prefab_flag;

	public GameObject GC;

	private Vector3 MousPos;

	public Vector3 MovePosition;

	public Transform AttackTarget;

	public GameObject SquadeCore;

	public Sprite IconNPC;

	private AudioClip ShootAudio;

	/// <summary>
	/// Identifies this unit in the arena messages.
	/// </summary>
	public int my_mp_pl_id;

	public int blowSafe;

	public int MutantArmore;

	public int IdWarrior;

	public int Index_Weapon;

	public int Damage_Weapon;

	public int Index_Armore;

	public int IdGroups;

	public int Armore;

	public int Health;

	public int Radiation;

	public int hunger;

	public int RadResist;

	public int IdRank;

	public float Speed_Weapon;

	public float RangeWeapon;

	private GameObject Bullet;

	private GameObject Mark;

	private float nextFire;

	public string NameWarrior;

	public bool MySquade;

	public int ef_Arm_added_removed;

	public int ef_Res_added_removed;

	public int ef_WeaponDamage_Aded;

	public int ef_MutantArmore;

	/// <summary>
	/// Set once on the first lethal hit; it blocks repeat rewards and repeat Death calls.
	/// </summary>
	private bool die;

	private RectTransform my_rect;

	/// <summary>
	/// The agent speed restored by squade_move.
	/// </summary>
	public float mspeed_def = 0.12f;

	public SphereCollider my_collider;

	private int last_mes_strop_id;

	private int last_mes_start_id;
}
