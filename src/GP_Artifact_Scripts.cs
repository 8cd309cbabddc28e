using UnityEngine;

/// <summary>
/// One GP artifact, an entry of Main_Scripts.Artarray: its name and icon, how many the player
/// holds (kolatr), and the bonuses it gives the squad that carries it.
/// </summary>
public class GP_Artifact_Scripts : MonoBehaviour {

	public string nameArt;
	public Sprite ArtIcon;
	public int kolatr;

	public int HEALTHRESTORE;
	public float MSADD;
	public int ARMOREADD;
	public int radadd;
}
