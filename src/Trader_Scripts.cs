// SCAFFOLD issue 7: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Trader_Scripts : MonoBehaviour
{
	public InventItem_Class[] ArrayItems; //SCAFFOLD issue 7
	public int Id_Npc; //SCAFFOLD issue 7
}
