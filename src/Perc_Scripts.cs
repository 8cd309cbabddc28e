using UnityEngine;

public class Perc_Scripts : MonoBehaviour {

	public int PercCost;  //Ценаспособности, сбрасывается при наборе и пролучении
	/// <summary>
	/// Set per ability in the inspector.
	/// </summary>
	public int NeedRelative; //На сколько должны уйти отряды назад - в способности ставится в инспекторе
	public string MyTextName;  //Название способности
	
}
