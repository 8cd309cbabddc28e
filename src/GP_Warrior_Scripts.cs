// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_Warrior_Scripts : MonoBehaviour
{
	public int Attack; //SCAFFOLD issue 8
	public bool Fight; //SCAFFOLD issue 8
	public int HealthWarrior; //SCAFFOLD issue 8
	public int MyArmoreIndex; //SCAFFOLD issue 8
	public int MyUniIndex; //SCAFFOLD issue 8
	public int MyWeaponIndex; //SCAFFOLD issue 8
	public GameObject MyWeaponPfb; //SCAFFOLD issue 8
	public GameObject MyarmorePFB; //SCAFFOLD issue 8
	public string NameUnit; //SCAFFOLD issue 8
	public void Start() { } //SCAFFOLD issue 8
	public GameObject TargetAttack; //SCAFFOLD issue 8
	public int armore; //SCAFFOLD issue 8
}
