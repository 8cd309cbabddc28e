using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Display name and icon of a global NPC.
/// </summary>
[System.Serializable]
public class Global_npc_class
{
    public string Name ;
    public Sprite Icon;
}
