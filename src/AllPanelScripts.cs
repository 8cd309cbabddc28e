// SCAFFOLD issue 4: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllPanelScripts : MonoBehaviour
{
	public void Press_Close_Panel() { } //SCAFFOLD issue 4
}
