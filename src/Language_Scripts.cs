// SCAFFOLD issue 5: declared from its callers so that the build compiles; to be written from them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Language_Scripts : MonoBehaviour
{
	public string[] EventsText; //SCAFFOLD issue 5
	public GameObject GameUI; //SCAFFOLD issue 5
	public int IdGame; //SCAFFOLD issue 5
	public int IdGroup; //SCAFFOLD issue 5
	public int IdSector; //SCAFFOLD issue 5
	public GameObject Items_Prefab; //SCAFFOLD issue 5
	public GameObject[] LocalsArray; //SCAFFOLD issue 5
	public GameObject MGC; //SCAFFOLD issue 5
	public Transform MapCnvs; //SCAFFOLD issue 5
	public GameObject OperationPanel; //SCAFFOLD issue 5
	public void Pause() { } //SCAFFOLD issue 5
	public GameObject Prefab_WayPanel; //SCAFFOLD issue 5
	public GameObject SurvivePanel; //SCAFFOLD issue 5
	public int TimScale; //SCAFFOLD issue 5
}
