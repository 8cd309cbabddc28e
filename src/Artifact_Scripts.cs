/*
 * Plain data component for an artifact: its name, icon, price, flags and the bonuses it grants,
 * all kept as public fields with no behaviour of its own.
 */
using UnityEngine;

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
	public string ClassArt;

	//Прибавки и восстановление, что арт даёт отряду (W3).
	public int HP_ADD;
	public int HP_RES;
	public int MOVE_ADD;
	public int HUNGER_RESTORE;
	public int RAD_RESTORE;
	public int RADRESIST_ADD;
}
