/*
 * Clicking this sector marker passes IdSector to the mm_playpanel_scripts component on MainPanel
 * for the global map.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class mm_localWg_scripts : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		this.MainPanel.GetComponent<mm_playpanel_scripts>().Press_to_globmap_sector(this.IdSector);
	}

	public int influence;

	public int IdSector;

	public string NameSector;

	public GameObject MainPanel;
}
