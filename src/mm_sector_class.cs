using UnityEngine;

// A sector of the main menu, set by the scene; its name comes from the texts.
[System.Serializable]
public class mm_sector_class
{
	public string NameSector;
	public Sprite IconLocal;
}
