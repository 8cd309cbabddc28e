/*
 * Pop-up message that plays its sound on the MS object's AudioSource at start and destroys itself
 * through DestructMes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP_SmallMessage : MonoBehaviour {

	public Text ThisMessText;
	public Image IconSmallMes;
	public AudioClip SoundMess;

	private GameObject MS;

	// Use this for initialization
	void Start () {

		MS = GameObject.Find ("MS");
		MS.GetComponent<AudioSource> ().PlayOneShot (SoundMess);
		
	}
	

	public void DestructMes(){
		Destroy (gameObject);
	}
}
