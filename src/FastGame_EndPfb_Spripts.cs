// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FastGame_EndPfb_Spripts : MonoBehaviour
{
	public int AddBaks; //SCAFFOLD issue 5
	public void Rstart() { } //SCAFFOLD issue 5
	public Text t_resinfo; //SCAFFOLD issue 5
	public Text t_title_endgame; //SCAFFOLD issue 5
}
