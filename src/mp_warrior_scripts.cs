// SCAFFOLD issue 7: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class mp_warrior_scripts : MonoBehaviour
{
	public void Death() { } //SCAFFOLD issue 7
	public int Index_Armore; //SCAFFOLD issue 7
	public int Index_Weapon; //SCAFFOLD issue 7
	public InventItem_Class[] Inventory; //SCAFFOLD issue 7
	public bool MySquade; //SCAFFOLD issue 7
	public void Refresh_Armore() { } //SCAFFOLD issue 7
	public void Refresh_Weapon() { } //SCAFFOLD issue 7
	public bool attack; //SCAFFOLD issue 7
	public Transform attack_target; //SCAFFOLD issue 7
	public void blow_death() { } //SCAFFOLD issue 7
	public bool blowsave; //SCAFFOLD issue 7
	public void heals(int p0) { } //SCAFFOLD issue 7
	public float health; //SCAFFOLD issue 7
	public int me_killer_id; //SCAFFOLD issue 7
	public void mp_move_start(float p0, float p1) { } //SCAFFOLD issue 7
	public void mp_move_stop() { } //SCAFFOLD issue 7
	public int my_pl_id; //SCAFFOLD issue 7
	public GameObject nowartfinding; //SCAFFOLD issue 7
	public void send_my_position() { } //SCAFFOLD issue 7
}
