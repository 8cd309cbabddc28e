using UnityEngine;
using UnityEngine.UI;

public class InventArtContainer_Scripts : MonoBehaviour 
{
	public GameObject BlockIcon; 
	public GameObject MainInvent; 
	public Image ArtIcon; 
	public int ArtindexinArray; 
	public int IndexCont; 
	public bool opencont; 
	
	public void PressToCont()
	{
		// 999 means the slot is empty; the artifact goes back to the squad inventory only from an
		// open slot that holds one.
		if(ArtindexinArray != 999 && opencont)
		{
			// Marked empty first, so the redraw in BackMeArt shows the artifact again when it stays
			// fitted.
			int ArtIndex = ArtindexinArray;
			ArtindexinArray = 999;
			ArtIcon.gameObject.SetActive(false);
			MainInvent.GetComponent<InventSquadePrefab_scripts>().BackMeArt(ArtIndex, IndexCont);
		}
	}
}
