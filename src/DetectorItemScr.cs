/*
 * Holds a detector item's data. When FindArtifact gets a squad, it flags that squad as having
 * found an artifact, plays the find sound, and attaches a PrefabFind marker to the squad. The
 * marker carries the detector's ArtClassFind limit as DetectorfindMax.
 */
using UnityEngine;

public class DetectorItemScr : MonoBehaviour
{
	public string TextNameDetector;
	public string TextDescDetector;
	public int ArtClassFind;
	public int Cost;
	public int Index_Item;
	public Sprite IconDetector;
	public AudioClip SoundFind;
	public GameObject PrefabFind;
	public int GoldStatus;

	public void FindArtifact (GameObject SquadeFinder)
	{
		// A null finder is ignored.
		if (SquadeFinder) {
			SquadeFinder.GetComponent<Squade_Warrior> ().FindArt = true;
			GameObject.Find ("E_SX").GetComponent<AudioSource> ().PlayOneShot (SoundFind);

			GameObject NewThing = Instantiate (PrefabFind, SquadeFinder.transform.position, Quaternion.identity) as GameObject;
			NewThing.GetComponent<ArtFind_Pfb_Scripts> ().DetectorfindMax = ArtClassFind;
			NewThing.GetComponent<ArtFind_Pfb_Scripts> ().SquadeFinder = SquadeFinder;
			NewThing.transform.SetParent (SquadeFinder.transform);
			NewThing.transform.localScale = new Vector3 (1, 1, 1);
			// The local scale is reset after SetParent so the marker keeps unit size, and
			// anchoredPosition (0,0) centers it on the squad's anchor.
			NewThing.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);
		}
	}
}
