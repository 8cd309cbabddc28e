/*
 * Secret cache on the map holding its items; reset shows its image again only when Identific
 * equals 1.
 */
using UnityEngine;

public class Secret_Map_Scr : MonoBehaviour {

	public GameObject[] ArraySecretItem;
	public string NameSecret;
	public int Identific;

	public void reset ()
	{
		if (Identific == 1)
		{
			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		}
	}
}
