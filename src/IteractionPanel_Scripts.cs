using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel of the NPCs on a local: pressing one (IteractionNpc_Scripts) gives that NPC's quest, to
/// be brought back to the local it stands on.
/// </summary>
public class IteractionPanel_Scripts : MonoBehaviour
{
	public Text t_task;

	public void Press_Npc(GameObject Npc)
	{
		Task_Svcls NowTask = MainMethods_Scripts.GetNewTask(Npc.GetComponentInParent<Local_Scripts>().LocalId);
		string itm_name = NowTask.TagNeedItem == "Equip" ? Loader.itmc.all_equip[NowTask.IdNeedItem].Name : Loader.itmc.all_artifact[NowTask.IdNeedItem].Name;
		t_task.text = (itm_name + " x" + NowTask.CountNeedItem + "  " + NowTask.MoneyReward + " RUB").ToUpper();
	}
}
