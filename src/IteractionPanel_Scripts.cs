// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IteractionPanel_Scripts : MonoBehaviour
{
	public void Press_Npc(GameObject p0) { } //SCAFFOLD issue 5
}
