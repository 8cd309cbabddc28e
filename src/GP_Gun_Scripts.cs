/*
 * Stationary gun that takes targets from its 2D trigger: enemy squads, or monsters unless GunGroup
 * is one of three listed groups. While it has a target, Update turns the "Core" child toward it
 * and fires on a countdown. Damage goes straight into the target's Health; the bullet only flies
 * to where the target was. A hit squad without a target is made to fight back.
 */
using UnityEngine;

public class GP_Gun_Scripts : MonoBehaviour {

	public string GunGroup;
	public int GunAttack;
	public int GunHealth;
	public int OldHeal;
	public float ColliderRadius;
	public float attackSpeed;
	public float TimeToAttack;
	public float SpeedBullet;
	public GameObject TargetAttack;
	public GameObject PrefabBullet;
	public GameObject PrefabDestrucy;
	public GameObject Smoke;
	public AudioClip AttackSound;
	public AudioClip SoundDestruct;
	public bool Attack;
	Transform MyCore;
	Transform Starter;
	GameObject MGC;
	GameObject MS;
	AudioSource As;
	// Use this for initialization
	void Start () {
		MS = GameObject.Find("MS");
		MGC = GameObject.Find (MS.GetComponent<Main_Scripts> ().text_NameGroupThis);
		MyCore = transform.FindChild ("Core");
		Starter = MyCore.transform.FindChild ("Starter");
		As = gameObject.GetComponent<AudioSource> ();
		// Reload interval of 0.1–0.2 s; attackSpeed counts down to it.
		TimeToAttack = Random.Range (0.1f, 0.2f);
		SmokeCheck ();
	}

	public void PressToGun(){
		MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts>().LocalInformer = gameObject;
		MS.GetComponent<Main_Scripts>().LeftPanel.GetComponent<GP_LeftInfoPanel_Scripts> ().PanelGunOpen ();
	}

	/// <summary>
	/// Smoke turns on once health falls below OldHeal and nothing here turns it off.
	/// </summary>
	void SmokeCheck(){
		if (GunHealth < OldHeal) {
			Smoke.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {
		if (TargetAttack != null & Attack) {
			if (GunHealth <= 0) {
				As.PlayOneShot (SoundDestruct);
				Destroy (gameObject);
			}
			Vector3 Look = TargetAttack.transform.position - MyCore.position;
			// Atan2 gives the angle from the x axis; a target straight above the core gives 90°,
			// which becomes the Z rotation.
			float Angle = Mathf.Atan2 (Look.y, Look.x) * Mathf.Rad2Deg;
			MyCore.rotation = Quaternion.Euler (0, 0, Angle);
			attackSpeed -= Time.deltaTime;
			if (attackSpeed <= 0) {
				SmokeCheck ();
				As.PlayOneShot (AttackSound);
				attackSpeed = TimeToAttack;
				// Spawned at the "Starter" child and destroyed after 1 s, so it is visual only.
				GameObject Bullet = Instantiate(PrefabBullet,Starter.position,Quaternion.identity) as GameObject;
				Bullet.GetComponent<BulletScripts> ().speedbullet = SpeedBullet;
				Bullet.GetComponent<BulletScripts> ().Target = TargetAttack.transform.position;
				Destroy (Bullet.gameObject, 1);
				if (TargetAttack.tag == "Squade") {
					TargetAttack.GetComponent<GP_Squade_Scripts> ().Health -= GunAttack;
					if (TargetAttack.GetComponent<GP_Squade_Scripts> ().MyTargetAttack == null) {
						TargetAttack.GetComponent<GP_Squade_Scripts> ().MyTargetAttack = gameObject;
						TargetAttack.GetComponent<GP_Squade_Scripts> ().Fight();
					}
				}
				if (TargetAttack.tag == "Monster") {
					TargetAttack.GetComponent<GP_MonsterSquade_Scripts> ().Health -= GunAttack;

				}

			}
		}
	}

	void OnTriggerEnter2D (Collider2D Coll){
		// A squad is taken only if it is flagged Enemy and the gun is idle.
		if (Coll.gameObject.tag == "Squade" && Attack == false & TargetAttack == null && Coll.GetComponent<GP_Squade_Scripts> ().Enemy) {
			TargetAttack = Coll.gameObject;
			TargetAttack.GetComponent<GP_Squade_Scripts> ().MyTargetAttack = gameObject;
			TargetAttack.GetComponent<GP_Squade_Scripts> ().Fight();
			Attack = true;
		}
		if (Coll.gameObject.tag == "Monster" & GunGroup != "О-Сознание" & GunGroup != "Монолит" & GunGroup != "Зомбированные"  && TargetAttack == null) {
			Attack = false;
			TargetAttack = Coll.gameObject;
			TargetAttack.GetComponent<GP_MonsterSquade_Scripts> ().AttackTarget = gameObject;
			TargetAttack.GetComponent<GP_MonsterSquade_Scripts> ().Fight = true;
			Attack = true;

		}
	}
	/// <summary>
	/// Runs each physics step while a collider overlaps, so the gun picks a new target once the old
	/// one is gone; a destroyed GameObject compares equal to null.
	/// </summary>
	void OnTriggerStay2D (Collider2D Coll){
		if (Coll.gameObject.tag == "Squade") {
			if (TargetAttack == null && Coll.GetComponent<GP_Squade_Scripts> ().Enemy) {
				Attack = false;
				TargetAttack = Coll.gameObject;
				TargetAttack.GetComponent<GP_Squade_Scripts> ().MyTargetAttack = gameObject;
				TargetAttack.GetComponent<GP_Squade_Scripts> ().Fight();
				Attack = true;
			}
		}
		if (Coll.gameObject.tag == "Monster" & GunGroup != "О-Сознание" & GunGroup != "Монолит" & GunGroup != "Зомбированные"  && TargetAttack == null) {
			Attack = false;
			TargetAttack = Coll.gameObject;
			TargetAttack.GetComponent<GP_MonsterSquade_Scripts> ().AttackTarget = gameObject;
			TargetAttack.GetComponent<GP_MonsterSquade_Scripts> ().Fight = true;
			Attack = true;

		}
	}
}
