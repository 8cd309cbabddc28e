// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_Weapon_Scripts : MonoBehaviour
{
	public float AttackSpeed; //SCAFFOLD issue 8
	public int AttackWeapon; //SCAFFOLD issue 8
	public int CostWeapon; //SCAFFOLD issue 8
	public Sprite IconWeapon; //SCAFFOLD issue 8
	public int Index_Weapon; //SCAFFOLD issue 8
	public string NameWeapon; //SCAFFOLD issue 8
	public float bulletSpeed; //SCAFFOLD issue 8
}
