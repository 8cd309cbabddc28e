using UnityEngine;

/// <summary>
/// One fighter of a GP squad. Start takes its stats from its unit class (AllUnitArray[MyUniIndex]),
/// its weapon (the unit's weapon list at MyWeaponIndex) and its armour (MyarmorePFB); it is called
/// again by hand whenever those change. While Fight is set it hits TargetAttack once per weapon
/// AttackSpeed, and when the target is gone it ends its squad's fight.
/// </summary>
public class GP_Warrior_Scripts : MonoBehaviour {

	public string NameUnit;
	public int MyUniIndex;
	public int MyWeaponIndex;
	public int MyArmoreIndex;
	public GameObject MyWeaponPfb;
	public GameObject MyarmorePFB;

	public int Attack;
	public int HealthWarrior;
	public int armore;

	public bool Fight;
	public GameObject TargetAttack;
	private float TimeToAttack;

	public void Start () {
		GameObject Unit = GameObject.Find ("MS").GetComponent<Main_Scripts> ().AllUnitArray [MyUniIndex];
		NameUnit = Unit.GetComponent<GP_Unit_Class_Scripts> ().NameUnit;
		MyWeaponPfb = Unit.GetComponent<GP_Unit_Class_Scripts> ().PanelAllWeapon.GetComponent<ItemsScripts> ().WeaponArray [MyWeaponIndex];
		Attack = MyWeaponPfb.GetComponent<GP_Weapon_Scripts> ().AttackWeapon;
		HealthWarrior = Unit.GetComponent<GP_Unit_Class_Scripts> ().Health + MyarmorePFB.GetComponent<GP_TraderArmoreItem_Scripts> ().AddHealth;
		armore = Unit.GetComponent<GP_Unit_Class_Scripts> ().Armor + MyarmorePFB.GetComponent<GP_TraderArmoreItem_Scripts> ().Armore;
	}

	void Update () {
		if (Fight) {
			// The target was destroyed: the whole squad leaves the fight.
			if (TargetAttack == null) {
				gameObject.GetComponentInParent<GP_Squade_Scripts> ().FightStop ();
			} else {
				TimeToAttack -= Time.deltaTime;
				if (TimeToAttack <= 0) {
					TimeToAttack = MyWeaponPfb.GetComponent<GP_Weapon_Scripts> ().AttackSpeed;
					if (TargetAttack.tag == "Squade") {TargetAttack.GetComponent<GP_Squade_Scripts> ().Health -= Attack;}
					if (TargetAttack.tag == "Monster") {TargetAttack.GetComponent<GP_MonsterSquade_Scripts> ().Health -= Attack;}
					if (TargetAttack.tag == "Gun") {TargetAttack.GetComponent<GP_Gun_Scripts> ().GunHealth -= Attack;}
					if (TargetAttack.tag == "MonsterSpawner") {TargetAttack.GetComponent<GP_MosterSpawner_Scripts> ().HealtMonsterBase -= Attack;}
				}
			}
		}
	}
}
