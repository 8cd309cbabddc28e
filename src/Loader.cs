using UnityEngine;

/// <summary>
/// The sector scene's loader object: when it starts it sets the shared controllers that the
/// sector's scripts read. MainScript and Language_Scripts sit on this object.
/// </summary>
public class Loader : MonoBehaviour
{
	public static MainScript msc;
	public static Language_Scripts lngc;
	public static Items itmc;
	public static VoicePref_Scripts Voice;

	public GameObject pref_voice;

	void Awake()
	{
		lngc = GetComponent<Language_Scripts>();
		msc = GetComponent<MainScript>();
		itmc = lngc.Items_Prefab.GetComponent<Items>();
		Voice = pref_voice.GetComponent<VoicePref_Scripts>();
	}
}
