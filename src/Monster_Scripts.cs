// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Monster_Scripts : MonoBehaviour
{
	public void Activate() { } //SCAFFOLD issue 5
	public int Armore; //SCAFFOLD issue 5
	public void AttackStart(GameObject p0) { } //SCAFFOLD issue 5
	public void CheckHealth(int p0, int p1) { } //SCAFFOLD issue 5
	public int Damage; //SCAFFOLD issue 5
	public int Health; //SCAFFOLD issue 5
	public int IdMonster; //SCAFFOLD issue 5
	public Vector3 MovePosition; //SCAFFOLD issue 5
	public Transform TargetMove; //SCAFFOLD issue 5
}
