// SCAFFOLD issue 6: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class mm_group_class
{
	public int IdLocalStart; //SCAFFOLD issue 6
	public string NameGroup; //SCAFFOLD issue 6
	public Sprite SmlIcn; //SCAFFOLD issue 6
}
