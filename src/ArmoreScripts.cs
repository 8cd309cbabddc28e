using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Armour data held on a prefab, the twin of WeaponScripts; this script holds no logic.
/// </summary>
public class ArmoreScripts : MonoBehaviour {

	public Sprite Icon_Armore;

	public string Name_Armore;
	public int HealthAdd;
	public int RadResist;
	public int ArtContainer;
	public int Cost;
	public int Index_Armore;
	public int GoldStatus;


}
