using UnityEngine;

/// <summary>
/// Artifact search made by a squad with a detector inside an anomaly (AnomalFind). Every 10
/// seconds, while the anomaly still holds artifacts, one of its classes goes to the player's stock.
/// The squad destroys this object when it leaves the anomaly.
/// </summary>
public class GP_ArtFind_Scripts : MonoBehaviour {

	public GameObject AnomalFind;
	public GameObject SquadeFinder;
	private float TimeToFind = 10f;

	void Update () {
		TimeToFind -= Time.deltaTime;
		if (TimeToFind <= 0 && AnomalFind.GetComponent<GP_Local_Scripts> ().ArtefactHave > 0) {
			TimeToFind = 10f;
			GameObject MS = GameObject.Find ("MS");
			// Random.Range with ints excludes Art_Max_Class.
			GameObject Art = MS.GetComponent<Main_Scripts> ().Artarray [Random.Range (AnomalFind.GetComponent<GP_Local_Scripts> ().Art_Min_Class, AnomalFind.GetComponent<GP_Local_Scripts> ().Art_Max_Class)];
			Art.GetComponent<GP_Artifact_Scripts> ().kolatr++;
			MS.GetComponent<Main_Scripts> ().AllartGet++;
			AnomalFind.GetComponent<GP_Local_Scripts> ().ArtefactHave--;
		}
	}
}
