using UnityEngine;

/// <summary>
/// The sector's interface: the panel of the clicked local or squad (Informer) and the squad
/// informer shown while a warrior is held.
/// </summary>
public class GameUI_Scripts : MonoBehaviour
{
	public GameObject Informer, SquadeInformer, LocalPanel, SquadePanel;

	public void Press_Open_Panel()
	{
		if (Informer.GetComponent<Local_Scripts>())
		{
			LocalPanel.SetActive(true);
		}
		else
		{
			SquadePanel.SetActive(true);
		}
	}
}
