// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Task_Svcls
{
	public int CountNeedItem; //SCAFFOLD issue 5
	public int IdNeedItem; //SCAFFOLD issue 5
	public int MoneyReward; //SCAFFOLD issue 5
	public int NpcReturnId; //SCAFFOLD issue 5
	public string TagNeedItem; //SCAFFOLD issue 5
	public int clsTask; //SCAFFOLD issue 5
}
