// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WayPanel_Scripts : MonoBehaviour
{
	public int IndexNextLocal; //SCAFFOLD issue 5
	public GameObject MapWay; //SCAFFOLD issue 5
	public void Rest() { } //SCAFFOLD issue 5
}
