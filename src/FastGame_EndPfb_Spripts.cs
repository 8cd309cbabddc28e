using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End card of the survival, operation and team-fight modes: pays AddBaks into the profile's money.
/// </summary>
public class FastGame_EndPfb_Spripts : MonoBehaviour
{
	public int AddBaks;
	public Text t_resinfo, t_title_endgame;

	public void Rstart()
	{
		PlayerPrefs.SetInt("pfmn", PlayerPrefs.GetInt("pfmn") + AddBaks);
	}
}
