// A faction in GroupSave_Class.
[System.Serializable]
public class GroupSaveGroup_Class
{
	public int level;
}
