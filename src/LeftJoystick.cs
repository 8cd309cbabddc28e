using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The arena's move stick: dragging it moves the player's fighter the way it points; letting go stops it.
/// </summary>
public class LeftJoystick : MonoBehaviour, IDragHandler, IEndDragHandler
{
	public Transform player;

	public void OnDrag(PointerEventData eventData)
	{
		Vector2 way = (Vector2)Input.mousePosition - (Vector2)transform.position;
		if (way.magnitude > 0)
			player.GetComponent<mp_warrior_scripts>().mp_move_start(way.x / way.magnitude, way.y / way.magnitude);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		player.GetComponent<mp_warrior_scripts>().mp_move_stop();
	}
}
