/*
 * Clicking this waypoint points the main camera's scroll script at it, then spawns a way panel and
 * gives it IdNextLocal and this object before calling Rest.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class Way_Scripts : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		Camera.main.GetComponent<Camera_Scroll_Scr>().LootAtObject(base.transform);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Loader.lngc.Prefab_WayPanel);
		gameObject.GetComponent<WayPanel_Scripts>().IndexNextLocal = this.IdNextLocal;
		gameObject.GetComponent<WayPanel_Scripts>().MapWay = base.gameObject;
		gameObject.GetComponent<WayPanel_Scripts>().Rest();
	}

	public int IdNextLocal;
}
