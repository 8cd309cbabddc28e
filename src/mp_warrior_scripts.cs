using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The arena fighter of one player. The local player's own fighter (MySquade) is moved by the joystick and the HUD
/// and tells the other players what it does; the others follow their players' messages through arena_listener.
/// Like Warrior_Scripts, it takes its gear stats from the item tables and fires at its target while attack is set.
/// </summary>
public class mp_warrior_scripts : MonoBehaviour
{
	// Full health: the HUD offers a medkit below 500.
	public float health = 500;
	public bool attack;
	public Transform attack_target;
	public int Index_Weapon;
	public int Index_Armore;
	public InventItem_Class[] Inventory;
	public bool MySquade;
	public bool blowsave;
	// 999 is the "no killer" mark, as in Warrior_Scripts; the storm writes 9999.
	public int me_killer_id = 999;
	public int my_pl_id;
	public GameObject nowartfinding;
	// Set by the fighter's prefab: move speed in canvas units a second, and the speed of its bullets.
	public float mspeed_def = 40f;
	public int speed_bullet = 300;

	private int Damage_Weapon;
	private float Speed_Weapon;
	private float RangeWeapon;
	private int Armore;
	private GameObject Bullet;
	private AudioClip ShootAudio;
	private float nextFire;
	private Vector2 move_way;
	private bool die;

	void Start()
	{
		Refresh_Weapon();
		Refresh_Armore();
	}

	public void Refresh_Weapon()
	{
		Weapon_Class weapon_Class = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[Index_Weapon];
		Damage_Weapon = weapon_Class.Damage;
		Speed_Weapon = weapon_Class.Speed;
		RangeWeapon = weapon_Class.Range;
		Bullet = weapon_Class.Bullet;
		ShootAudio = weapon_Class.Shoot;
	}

	public void Refresh_Armore()
	{
		// Clamped to 0..90 as in Warrior_Scripts, so a hit always deals at least 10%.
		Armore = Mathf.Clamp(arena_go.argo.prefab_items.GetComponent<Items>().all_armore[Index_Armore].Armore, 0, 90);
	}

	void Update()
	{
		RectTransform my_rect = GetComponent<RectTransform>();
		my_rect.anchoredPosition = new Vector2(my_rect.anchoredPosition.x + move_way.x * mspeed_def * Time.deltaTime,
			my_rect.anchoredPosition.y + move_way.y * mspeed_def * Time.deltaTime);
		if (attack && attack_target && Time.time > nextFire)
		{
			Shoot();
		}
	}

	/// <summary>
	/// Every client runs every fighter's shots, so each keeps the same health and killer; the owner of the fighter
	/// hit sends its health to the others as well.
	/// </summary>
	void Shoot()
	{
		nextFire = Time.time + Speed_Weapon;
		if (Vector2.Distance(GetComponent<RectTransform>().anchoredPosition, attack_target.GetComponent<RectTransform>().anchoredPosition) > RangeWeapon)
			return;
		if (Bullet)
		{
			GameObject bullet = Instantiate(Bullet, transform.position, Quaternion.identity);
			bullet.GetComponent<arena_bullet_scripts>().Activatebullet(speed_bullet, transform, Damage_Weapon, attack_target.position, my_pl_id);
		}
		arena_go.argo.play_shoot(ShootAudio);
		attack_target.GetComponent<mp_warrior_scripts>().GetDamage(Damage_Weapon, my_pl_id);
	}

	public void GetDamage(int DamageInpt, int IdAttacker)
	{
		health -= DamageInpt - Armore * DamageInpt / 100;
		me_killer_id = IdAttacker;
		send_my_health();
		if (health < 1)
		{
			Death();
		}
	}

	public void heals(int hp)
	{
		health += hp;
		send_my_health();
	}

	void send_my_health()
	{
		if (MySquade)
		{
			arena_listener.send_message("mhp&" + my_pl_id + "&" + (int)health, true);
			arena_go.argo.ui_player_interface.GetComponent<arena_players_ui_scripts>().refresh_health_my();
		}
	}

	public void mp_move_start(float x, float y)
	{
		move_way = new Vector2(x, y);
		if (MySquade)
		{
			arena_listener.send_message("wrm&" + my_pl_id + "&" + x + "&" + y, false);
			arena_go.argo.voice_move(arena_go.argo.Players[my_pl_id].id_voice);
		}
	}

	public void mp_move_stop()
	{
		move_way = new Vector2(0, 0);
		if (MySquade)
		{
			arena_listener.send_message("wrs&" + my_pl_id, true);
			send_my_position();
		}
	}

	public void send_my_position()
	{
		arena_listener.send_message("sap&" + my_pl_id + "&" + GetComponent<RectTransform>().anchoredPosition.x + "&" + GetComponent<RectTransform>().anchoredPosition.y, false);
	}

	/// <summary>
	/// Runs once, from the fighter's own hits or from its player's "pdth" message or leaving. The killer is
	/// credited, the owner sends the death and sees its game over; the others check whether they have won.
	/// </summary>
	public void Death()
	{
		if (die)
			return;
		die = true;
		arena_go.Player me = arena_go.argo.Players[my_pl_id];
		me.lose = true;
		me.id_killerme = me_killer_id;
		if (me_killer_id >= 0 && me_killer_id < arena_go.argo.Players.Length && me_killer_id != my_pl_id)
			arena_go.argo.Players[me_killer_id].killed_stalker++;
		arena_go.argo.voice_death(me.id_voice);
		Destroy(gameObject);
		if (MySquade)
		{
			arena_listener.send_message("pdth&" + my_pl_id, true);
			arena_go.argo.GameOver(false);
		}
		else
		{
			arena_go.argo.check_status_gameover();
		}
	}

	/// <summary>
	/// The storm has already marked the player lost (arena_blowout_scripts); the owner sees the storm's game over.
	/// </summary>
	public void blow_death()
	{
		if (die)
			return;
		die = true;
		Destroy(gameObject);
		if (MySquade)
		{
			arena_go.argo.gameover_blowkill();
		}
	}

	// The local player's fighter finds traders, stashes and anomalies, and the storm's safe zone, by their tags.
	void OnTriggerEnter2D(Collider2D Coll)
	{
		if (!MySquade)
			return;
		arena_players_ui_scripts ui = arena_go.argo.ui_player_interface.GetComponent<arena_players_ui_scripts>();
		switch (Coll.tag)
		{
			case "trader":
			case "secret":
			case "anomaly":
				ui.nowtrader = Coll.gameObject;
				ui.btn_trade.SetActive(true);
				break;
			case "safezone":
				blowsave = true;
				ui.on_yanow();
				break;
		}
	}

	void OnTriggerExit2D(Collider2D Coll)
	{
		if (!MySquade)
			return;
		arena_players_ui_scripts ui = arena_go.argo.ui_player_interface.GetComponent<arena_players_ui_scripts>();
		if (Coll.gameObject == ui.nowtrader)
		{
			ui.nowtrader = null;
			ui.btn_trade.SetActive(false);
		}
		if (Coll.tag == "safezone")
		{
			blowsave = false;
			ui.out_yanow();
		}
	}
}
