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
	public string ClassArt; //SCAFFOLD issue 3
	public int Cost; //SCAFFOLD issue 3
	public int HP_ADD; //SCAFFOLD issue 3
	public int HP_RES; //SCAFFOLD issue 3
	public int HUNGER_RESTORE; //SCAFFOLD issue 3
	public int MOVE_ADD; //SCAFFOLD issue 3
	public string NameArtifact; //SCAFFOLD issue 3
	public int RADRESIST_ADD; //SCAFFOLD issue 3
	public int RAD_RESTORE; //SCAFFOLD issue 3
}
