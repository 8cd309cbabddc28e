using UnityEngine;

/// <summary>
/// The sector's settings and texts: the game mode and the player's group chosen in the menu, the
/// sector's locals and panels, and the event texts in the saved language.
/// </summary>
public class Language_Scripts : MonoBehaviour
{
	public TextAsset[] sector_event_lang;
	public string[] EventsText;
	public int IdGame, IdGroup, IdSector, TimScale = 1;
	public GameObject GameUI, Items_Prefab, Prefab_WayPanel, OperationPanel, SurvivePanel;
	public GameObject[] LocalsArray;
	public Transform MapCnvs;

	void Awake()
	{
		// Set by the main menu before the sector loads.
		IdGame = PlayerPrefs.GetInt("IdGame");
		IdGroup = PlayerPrefs.GetInt("IdGroup");
		EventsText = sector_event_lang[PlayerPrefs.GetInt("Lang_wgr")].text.Split('\n');
	}

	/// <summary>
	/// Stops the game under a panel; the panel restores Time.timeScale from TimScale when it closes.
	/// </summary>
	public void Pause()
	{
		Time.timeScale = 0;
	}
}
