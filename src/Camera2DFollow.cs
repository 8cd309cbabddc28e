using UnityEngine;

/// <summary>
/// Points the arena camera (its mpCamera_Scroll_scr) at look_target while one is set, else holds it on
/// look_position.
/// </summary>
public class Camera2DFollow : MonoBehaviour
{
	public Transform look_target;
	public Vector3 look_position;

	void Update()
	{
		mpCamera_Scroll_scr scroll = GetComponent<mpCamera_Scroll_scr>();
		if (look_target)
		{
			scroll.LootAtObject(look_target);
		}
		else
		{
			scroll.PositionFollow = look_position;
			scroll.SetBorder();
		}
	}
}
