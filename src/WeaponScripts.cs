/*
 * Holds a weapon's settings as public inspector fields for other scripts to read; it has no
 * behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
public class WeaponScripts : MonoBehaviour {

	public Sprite Icon_Weapon;

	public string Name_Weapon;
	public int Damage;
	public int Cost;
	public int Level;
	public int Wepaon_Index;
	public float BulletSpeed;
	public float AttackSpeed;
	public GameObject PrefabBullet;
	public AudioClip ShootClip;
	public float RadiuceWeapon;
	public int GoldStatus;


}
