using UnityEngine;

/// <summary>
/// The artifact panel; SquadeCallerArt is the squad that the left panel opened it for.
/// </summary>
public class GP_ArtPanelMain : MonoBehaviour {

	public GameObject SquadeCallerArt;
}
