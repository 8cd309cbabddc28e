using UnityEngine;

/// <summary>
/// A trader or a secret stash of the arena: the items it holds and, for a trader, its npc in Items.array_all_npc.
/// </summary>
public class Trader_Scripts : MonoBehaviour
{
	public InventItem_Class[] ArrayItems;
	public int Id_Npc;
}
