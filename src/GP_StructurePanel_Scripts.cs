/*
 * Lets a build button start placing a structure. When the group object MGC can afford
 * CostTihistruct, it closes the info panel and shows the placement canvas. It then hands PrefabGun
 * to Main_Scripts as the prefab to place and switches on the ArDot build points that lie inside
 * locations this group holds.
 */
using UnityEngine;

public class GP_StructurePanel_Scripts : MonoBehaviour {

	public GameObject PrefabGun;
	public GameObject PanelMiniMain;
	public GameObject CanvasStructureInstance;
	public int CostTihistruct;

	private GameObject MS;
	private GameObject MGC;
	
	//Находим инициальные объекты
	private void Start () 
	{
		MS = GameObject.Find ("MS");
		// MGC is the object whose name Main_Scripts keeps in text_NameGroupThis, so MS must be
		// found first.
		MGC =  GameObject.Find (MS.GetComponent <Main_Scripts> ().text_NameGroupThis);
	}
		


	
	public void Press_Structure()
	{
		// Money is only compared here, not taken.
		if (MGC.GetComponent <GP_Group_Scripts> ().Money >= CostTihistruct)
		{
			PanelMiniMain.GetComponent <GP_LeftInfoPanel_Scripts> ().PanelClose ();
			CanvasStructureInstance.SetActive (true);
			MS.GetComponent <Main_Scripts> ().StructPrefab = PrefabGun;	

			for (int i = 0; i < MS.GetComponent <Main_Scripts> ().ArDot.Length; i ++) {
				// A dot is switched on only when its parent location's LocalGroupZahvatchik equals
				// this group's s_NameGroup; other dots keep whatever state they had.
				if (MS.GetComponent <Main_Scripts> ().ArDot [i].transform.parent.GetComponent <GP_Local_Scripts> ().LocalGroupZahvatchik ==  MGC.GetComponent <GP_Group_Scripts> ().s_NameGroup) 
					{
					MS.GetComponent <Main_Scripts> ().ArDot [i].SetActive (true);
				
					}
			}
		}

	}
}
