using UnityEngine;

/// <summary>
/// Hazard data attached to a zone.
/// </summary>
public class Anomalies_Scripts : MonoBehaviour 
{

	//Колличество артов на 1м2
	public int ArtHave;

	//Количество добавляемой радиации.
	public int RadiationAdded;

	//Иконка аномалии.
	public Sprite Icon;

	//Список возможных арт фактов.
	public int[] ArtArrayId;
}
