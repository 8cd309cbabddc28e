/*
 * A slot button in the secret-cache panel: pressing it moves its item into the first empty entry
 * of the squad's inventory and clears that item from the cache's array, or shows an error message
 * when the inventory has no free entry.
 */
using UnityEngine;

public class Secret_Item_Scr : MonoBehaviour {

	public GameObject Go_My_Item = null;
	public GameObject MainPanel = null;
	public int IndexinInvent;

	public void PressItem ()
	{
		// Stays 0 unless an empty entry is found; any other value suppresses the full-inventory
		// message below.
		int FreeIndex = 0;
		for (int i = 0;i<MainPanel.GetComponent<Secret_Panel_Scr>().SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length;i++)
		{
			if (MainPanel.GetComponent<Secret_Panel_Scr>().SquadeInformer.GetComponent<Squade_Warrior>().InventArray[i] == null)
			{
				MainPanel.GetComponent<Secret_Panel_Scr> ().SquadeInformer.GetComponent<Squade_Warrior> ().InventArray [i] = Go_My_Item.gameObject;
				// IndexinInvent is the item's position in the cache array, set by
				// RefreshInvent_Secret, not this slot's own position among the packed slots.
				MainPanel.GetComponent<Secret_Panel_Scr> ().SecretInformer.GetComponent<Secret_Map_Scr> ().ArraySecretItem [IndexinInvent] = null;
				MainPanel.GetComponent<Secret_Panel_Scr> ().RefreshInvent_Player ();
				Go_My_Item = null;
				// Hides this slot directly instead of rebuilding the cache list, so the other
				// cache slots keep their places and indices.
				gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				FreeIndex = 1;
				// Forces the loop to end so the item fills only the first free entry.
				i = 1000;

			}
		}

		if (FreeIndex == 0)
		{
			GameObject FindSaveLoadnEWInfo = GameObject.FindWithTag("SaveLoadObject");
			GameObject Panel_MesErrNotFreeIntent = (GameObject)Instantiate(MainPanel.GetComponent<Secret_Panel_Scr>().MS.GetComponent<Main_Scripts>().Prefab_Panl_Message, transform.position, Quaternion.identity);
			Panel_MesErrNotFreeIntent.GetComponent<PanelMessage_Scripts> ().Tx_TitleMes.text = "" + FindSaveLoadnEWInfo.GetComponent<SaveLoadGame_Scr> ().Event_Text[53];
			Panel_MesErrNotFreeIntent.GetComponent<PanelMessage_Scripts> ().Tx_DescrMes.text = "" + FindSaveLoadnEWInfo.GetComponent<SaveLoadGame_Scr> ().Event_Text[57];
		}

	}

}
