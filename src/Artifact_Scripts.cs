using UnityEngine;

/// <summary>
/// Per-item data for an artifact; the "Art" tag makes inventory and shop slots read IconArt from
/// this component.
/// </summary>
public class Artifact_Scripts : MonoBehaviour {

	public string Name_Art;
	public Sprite IconArt;

	public int Index;

	public string Description;
	public int Price_Art;
	public bool Buyet;

	public string Ability_Art;
	public int Power_Power;
	public string Paramets;

	public bool Secret;
}
