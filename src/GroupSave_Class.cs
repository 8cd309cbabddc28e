// The save of one faction's game, read from "/Wg_sys401_<faction>.sgf" as a List<GroupSave_Class>.
[System.Serializable]
public class GroupSave_Class
{
	public static GroupSave_Class CurCls;       // the save loaded now

	public GroupSaveGroup_Class[] ArrayGroups;  // by faction id
	public GroupSaveSector_Class[] ArraySector; // by place on the global map
	public float GlobalInfluence;
	public int hh;
	public int mm;
	public int lastsectorplay;
}
