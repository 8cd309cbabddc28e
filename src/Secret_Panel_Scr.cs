/*
 * Drives the panel for moving items between a squad's inventory and a secret cache. Refershinvent
 * fills the panel once SquadeInformer and SecretInformer are set: it finds the object named "MS"
 * to fetch shared references, then rebuilds both slot lists and the squad header. Each rebuild
 * clears every slot, then packs the non-null entries of the source array into consecutive slots,
 * choosing the icon by the item's tag. Close resumes game time, destroys the panel, and also
 * destroys the cache object when no cache slot still holds an item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Secret_Panel_Scr : MonoBehaviour {

	public GameObject[] AR_Secret_cont;
	public GameObject[] AR_Player_cont;
	public GameObject SquadeInformer = null;
	public GameObject SecretInformer = null;

	public GameObject Items;

	public GameObject MS;
	public GameObject MGC;

	public Text t_Name_Squade;
	public Image ic_my_squade;

	public void Refershinvent()
	{
		MS = GameObject.Find ("MS");
		MGC = MS.GetComponent<Main_Scripts> ().MGC;
		Items = MS.GetComponent<Main_Scripts> ().Item_All;

		RefreshInvent_Player ();
		RefreshInvent_Secret ();
		t_Name_Squade.text = "" + SquadeInformer.GetComponent<Squade_Warrior> ().Squade_Classs;
		// Index_Squade picks this squad's icon from the list on the group component, so it must
		// lie within MySquadeIcon's range.
		ic_my_squade.sprite = MGC.GetComponent<Group_Scripts>().MySquadeIcon[SquadeInformer.GetComponent<Squade_Warrior>().Index_Squade];
	}


	void RefreshInvent_Secret ()
	{
		// Every slot is cleared first so slots filled by an earlier rebuild, or emptied by a move,
		// don't keep stale items.
		for (int i = 0; i < AR_Secret_cont.Length;i++)
		{
			AR_Secret_cont[i].GetComponent<Secret_Item_Scr>().Go_My_Item = null;
			AR_Secret_cont[i].GetComponent<UnityEngine.UI.Image>().enabled = false;
		}

		if (SecretInformer)
		{
			int Ind = 0;
			for (int p = 0;p<SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem.Length;p++)
			{
				// Ind counts filled slots, so gaps in the cache array are skipped and items beyond
				// the slot count are not shown. For example, cache [A, null, B] fills slot 0 with
				// A (IndexinInvent 0) and slot 1 with B (IndexinInvent 2).
				if (SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem[p] != null & Ind < AR_Secret_cont.Length)
				{
					AR_Secret_cont[Ind].GetComponent<Secret_Item_Scr>().Go_My_Item = SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem[p].gameObject;
					AR_Secret_cont[Ind].GetComponent<UnityEngine.UI.Image>().enabled = true;
					// Keeps the cache-array position so PressItem can null the right entry even
					// though the slots are packed.
					AR_Secret_cont[Ind].GetComponent<Secret_Item_Scr>().IndexinInvent = p;
						// A tag outside these four leaves the slot visible with whatever sprite it
						// showed before.
						switch (SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem[p].tag) {
						case "Detector":
						AR_Secret_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem[p].GetComponent<DetectorItemScr>().IconDetector;
							break;
						case "Medic":
						AR_Secret_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem[p].GetComponent<MedicalEquip_Scripts>().Icon_Medical;
							break;
						case "Art":
						AR_Secret_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem[p].GetComponent<Artifact_Scripts>().IconArt;
							break;
						case "Quest":
						AR_Secret_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SecretInformer.GetComponent<Secret_Map_Scr>().ArraySecretItem[p].GetComponent<ItemQuest_Scripts>().IconItem;
							break;
					}
					Ind++;
				}
			}
		}
	}

	public void RefreshInvent_Player ()
	{
		for (int i = 0; i < AR_Player_cont.Length;i++)
		{
			AR_Player_cont[i].GetComponent<Secret_Item_Scr>().Go_My_Item = null;
			AR_Player_cont[i].GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
		if (SquadeInformer)
		{
			int Ind = 0;
			for (int p = 0;p<SquadeInformer.GetComponent<Squade_Warrior>().InventArray.Length;p++)
			{
				// Same packing as the cache list, except player slots record no array index.
				if (SquadeInformer.GetComponent<Squade_Warrior>().InventArray[p] != null & Ind < AR_Player_cont.Length)
				{
					AR_Player_cont[Ind].GetComponent<Secret_Item_Scr>().Go_My_Item = SquadeInformer.GetComponent<Squade_Warrior>().InventArray[p].gameObject;
					AR_Player_cont[Ind].GetComponent<UnityEngine.UI.Image>().enabled = true;
					switch (SquadeInformer.GetComponent<Squade_Warrior>().InventArray[p].tag) {
					case "Detector":
						AR_Player_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SquadeInformer.GetComponent<Squade_Warrior>().InventArray[p].GetComponent<DetectorItemScr>().IconDetector;
						break;
					case "Medic":
						AR_Player_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SquadeInformer.GetComponent<Squade_Warrior>().InventArray[p].GetComponent<MedicalEquip_Scripts>().Icon_Medical;
						break;
					case "Art":
						AR_Player_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SquadeInformer.GetComponent<Squade_Warrior>().InventArray[p].GetComponent<Artifact_Scripts>().IconArt;
						break;
					case "Quest":
						AR_Player_cont[Ind].GetComponent<UnityEngine.UI.Image>().sprite = SquadeInformer.GetComponent<Squade_Warrior>().InventArray[p].GetComponent<ItemQuest_Scripts>().IconItem;
						break;
					}
					Ind++;
				}
			}
		}
	}

	public void Close ()
	{
		// Sets timeScale back to 1 so game time runs again once the panel is gone.
		Time.timeScale = 1f;
		// Destroy takes effect at the end of the frame, so the slot checks below can still read
		// this panel's children.
		Destroy (gameObject);

		bool SecretEpuste = false;
		// Despite its name, SecretEpuste becomes true when some cache slot still holds an item;
		// the loop stops at the first one.
		for (int i = 0; i < AR_Secret_cont.Length;i++)
		{
			if (AR_Secret_cont[i].GetComponent<Secret_Item_Scr>().Go_My_Item != null)
			{
				SecretEpuste = true;
				i = 100;
			}
		}

		if (SecretEpuste == false)
		{
			// SecretInformer must be set here; a cache whose shown slots are all empty is removed
			// from the scene.
			Destroy(SecretInformer.gameObject);
		}

	}



}
