// SCAFFOLD issue 6: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GroupSaveGroup_Class
{
	public int level; //SCAFFOLD issue 6
}
