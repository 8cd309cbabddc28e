// SCAFFOLD issue 7: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Message_Scripts : MonoBehaviour
{
	public GameObject NextMessage; //SCAFFOLD issue 7
	public void r_Start_mm(string p0, string p1) { } //SCAFFOLD issue 7
	public Text t_message; //SCAFFOLD issue 7
}
