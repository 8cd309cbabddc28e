// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Squade_Scripts : MonoBehaviour
{
	public void DestroyMe(GameObject p0) { } //SCAFFOLD issue 5
	public GameObject FingArt; //SCAFFOLD issue 5
	public int GroupId; //SCAFFOLD issue 5
	public int Hunger; //SCAFFOLD issue 5
	public InventItem_Class[] Inventory; //SCAFFOLD issue 5
	public string PlNameSq; //SCAFFOLD issue 5
	public int Radiation; //SCAFFOLD issue 5
	public void SquadeMoveStart(Vector3 p0) { } //SCAFFOLD issue 5
	public void SquadeMoveStop() { } //SCAFFOLD issue 5
	public GameObject[] Warriors; //SCAFFOLD issue 5
	public void checkToRad() { } //SCAFFOLD issue 5
	public void check_sq_all_stop() { } //SCAFFOLD issue 5
	public void sq_all_stop() { } //SCAFFOLD issue 5
	public void squade_under_attack(Transform p0) { } //SCAFFOLD issue 5
}
