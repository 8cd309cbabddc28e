// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_ArtPanelMain : MonoBehaviour
{
	public GameObject SquadeCallerArt; //SCAFFOLD issue 8
}
