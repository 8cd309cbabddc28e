using UnityEngine;

/// <summary>
/// Ad after a surge: GP_Surge_Scripts sets aactive (online and without DataPrem), and the next
/// frame asks the Ads_Script beside it for an interstitial, which shows once it has loaded.
/// </summary>
public class GP_Ad_Scr : MonoBehaviour {

	public bool aactive;

	void Update () {
		if (aactive) {
			aactive = false;
			GetComponent<Ads_Script> ().request_inter_time ();
		}
	}
}
