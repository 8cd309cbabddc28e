// A sector in GroupSave_Class; IdSector 999 keeps it off the global map.
[System.Serializable]
public class GroupSaveSector_Class
{
	public int IdSector;
	public int Sector_Influence;
}
