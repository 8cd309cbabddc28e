using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel of a route to the next local: its name and picture, over the paused game.
/// </summary>
public class WayPanel_Scripts : MonoBehaviour
{
	public int IndexNextLocal;
	public GameObject MapWay;
	public Text t_name_local;
	public Image ic_local;

	public void Rest()
	{
		Loader.lngc.Pause();
		Local_Scripts next = Loader.lngc.LocalsArray[IndexNextLocal].GetComponent<Local_Scripts>();
		t_name_local.text = next.NameLocal.ToUpper();
		ic_local.sprite = next.Prewiw;
	}

	public void press_close_panel()
	{
		Time.timeScale = Loader.lngc.TimScale;
		Destroy(gameObject);
	}
}
