using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A quest from GetNewTask: the item wanted (tag, id, count), the reward and the local to return to.
/// </summary>
[System.Serializable]
public class Task_Svcls
{
	public int CountNeedItem;
	public int IdNeedItem;
	public int MoneyReward;
	public int NpcReturnId;
	public string TagNeedItem;
	public int clsTask;
}
