using UnityEngine;

// A faction of the main menu, set by the scene; its name comes from the texts.
[System.Serializable]
public class mm_group_class
{
	public string NameGroup;
	public Sprite SmlIcn;
	public int IdLocalStart;        // the sector a new game of this faction starts in
}
