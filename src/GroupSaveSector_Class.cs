// SCAFFOLD issue 6: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GroupSaveSector_Class
{
	public int IdSector; //SCAFFOLD issue 6
	public int Sector_Influence; //SCAFFOLD issue 6
}
