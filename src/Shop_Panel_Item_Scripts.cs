/*
 * A slot in the shop panel that shows one item. Press_Item hands the item and this slot to the
 * Shop_Panel_Scripts on MainPanelScr and asks it to open its buy panel. Refresh draws the slot's
 * icon from the item component that matches its tag, or hides the slot when it holds no item.
 */
using UnityEngine;

public class Shop_Panel_Item_Scripts : MonoBehaviour {

	public GameObject Go_My_Item;
	public GameObject MainPanelScr;
	public bool Invent_Player;
	public int PlayerArrayItemIndex;
	
	public void Press_Item ()
	{
		// Both are set before Show_BuyPanel so that call can read which item and which slot were
		// pressed.
		MainPanelScr.GetComponent<Shop_Panel_Scripts> ().Go_NowItem = Go_My_Item;
		MainPanelScr.GetComponent<Shop_Panel_Scripts> ().NowItem = gameObject;

		MainPanelScr.GetComponent<Shop_Panel_Scripts> ().Show_BuyPanel ();
	}

	public void Refresh ()
	{
		if (Go_My_Item)
		{

			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = true;
			// A tag outside these six keeps the image enabled with its previous sprite.
			switch (Go_My_Item.tag) {
			case "Weapon":
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Go_My_Item.GetComponent<WeaponScripts> ().Icon_Weapon;
				break;
			case "Armore":
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Go_My_Item.GetComponent<ArmoreScripts> ().Icon_Armore;
				break;
			case "Detector":
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Go_My_Item.GetComponent<DetectorItemScr> ().IconDetector;
				break;
			case "Medic":
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Go_My_Item.GetComponent<MedicalEquip_Scripts> ().Icon_Medical;
				break;
			case "Art":
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Go_My_Item.GetComponent<Artifact_Scripts> ().IconArt;
				break;
			case "Quest":
				gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Go_My_Item.GetComponent<ItemQuest_Scripts> ().IconItem;
				break;
			}


		}
		else
		{
			// An empty slot is hidden rather than shown blank.
			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
		}
	}

}
