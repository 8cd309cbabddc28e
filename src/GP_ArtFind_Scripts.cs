// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_ArtFind_Scripts : MonoBehaviour
{
	public GameObject AnomalFind; //SCAFFOLD issue 8
	public GameObject SquadeFinder; //SCAFFOLD issue 8
}
