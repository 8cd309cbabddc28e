// SCAFFOLD issue 6: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class mm_sector_class
{
	public Sprite IconLocal; //SCAFFOLD issue 6
	public string NameSector; //SCAFFOLD issue 6
}
