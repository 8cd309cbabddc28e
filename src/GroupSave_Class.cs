// SCAFFOLD issue 6: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GroupSave_Class
{
	public GroupSaveGroup_Class[] ArrayGroups; //SCAFFOLD issue 6
	public GroupSaveSector_Class[] ArraySector; //SCAFFOLD issue 6
	public float GlobalInfluence; //SCAFFOLD issue 6
	public int hh; //SCAFFOLD issue 6
	public int lastsectorplay; //SCAFFOLD issue 6
	public int mm; //SCAFFOLD issue 6
	public static GroupSave_Class CurCls; //SCAFFOLD issue 6
}
