/*
 * Serializable record for one weapon in the catalogue: stats, level, price, fire speed, its shot
 * sound and bullet prefab.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class Weapon_Class
{
    public string Name;
    public Sprite Icon;
    public int Id, LvlWeapon, Price, Size, Damage, Range, SpeedClass, WpnClass, WeaponDonate;
    public float Speed;
    public AudioClip Shoot;
    public GameObject Bullet;
}
