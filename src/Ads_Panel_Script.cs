using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel that offers the player an ad for money. Ads_Script tells it when an ad is ready or has
/// failed; the player shows a ready ad with its button, and the reward goes to the player's group.
/// </summary>
public class Ads_Panel_Script : MonoBehaviour
{
	public GameObject Ads;
	public Button But_Inter;
	public Button But_Video;

	public void Inter_is_Ready ()
	{
		But_Inter.interactable = true;
	}

	public void Inter_is_Failed ()
	{
		But_Inter.interactable = false;
	}

	public void Video_is_Ready ()
	{
		But_Video.interactable = true;
	}

	public void Video_is_Failed ()
	{
		But_Video.interactable = false;
	}

	public void Press_Show_Inter ()
	{
		But_Inter.interactable = false;
		Ads.GetComponent<Ads_Script> ().RewardInter.Show ();
	}

	public void Press_Show_Video ()
	{
		But_Video.interactable = false;
		Ads.GetComponent<Ads_Script> ().rewardBasedVideo.Show ();
	}

	public void Reward_is_Received (int Money)
	{
		GameObject MGC = GameObject.Find ("MS").GetComponent<Main_Scripts> ().MGC;
		MGC.GetComponent<Group_Scripts> ().Money += Money;
	}
}
