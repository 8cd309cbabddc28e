// SCAFFOLD issue 8: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GP_Artifact_Scripts : MonoBehaviour
{
	public int ARMOREADD; //SCAFFOLD issue 8
	public Sprite ArtIcon; //SCAFFOLD issue 8
	public int HEALTHRESTORE; //SCAFFOLD issue 8
	public float MSADD; //SCAFFOLD issue 8
	public int kolatr; //SCAFFOLD issue 8
	public string nameArt; //SCAFFOLD issue 8
	public int radadd; //SCAFFOLD issue 8
}
