using UnityEngine;

/// <summary>
/// One GP weapon, an entry of the weapon list (ItemsScripts.WeaponArray): its shop data and the
/// stats that a warrior carrying it takes.
/// </summary>
public class GP_Weapon_Scripts : MonoBehaviour {

	public int Index_Weapon;
	public string NameWeapon;
	public Sprite IconWeapon;
	public int CostWeapon;
	public int AttackWeapon;
	// секунд между выстрелами
	public float AttackSpeed;
	public float bulletSpeed;
}
