// SCAFFOLD issue 4: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArtFind_Pfb_Scripts : MonoBehaviour
{
	public int DetectorfindMax; //SCAFFOLD issue 4
	public GameObject SquadeFinder; //SCAFFOLD issue 4
}
