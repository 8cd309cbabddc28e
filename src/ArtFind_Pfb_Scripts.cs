using UnityEngine;

/// <summary>
/// Marker that a detector puts on a squad. While it lives the squad is searching; when TimeToFind
/// runs out, the anomaly under the squad gives one artifact that costs no more than DetectorfindMax
/// into the squad's first free inventory slot, and the marker goes.
/// </summary>
public class ArtFind_Pfb_Scripts : MonoBehaviour
{
	public int DetectorfindMax;
	public GameObject SquadeFinder;
	public float TimeToFind = 10f;

	void Update ()
	{
		TimeToFind -= Time.deltaTime;
		if (TimeToFind <= 0)
		{
			ArtFind ();
		}
	}

	void ArtFind ()
	{
		if (SquadeFinder)
		{
			GameObject[] ArrayAnomal = GameObject.FindGameObjectsWithTag ("Anomal");
			for (int a = 0; a < ArrayAnomal.Length; a++)
			{
				// Only the anomaly the squad stands in, and only while it still holds artifacts.
				if (Vector2.Distance (ArrayAnomal [a].transform.position, transform.position) <= 0.5f && ArrayAnomal [a].GetComponent<Anomalies_Scripts> ().ArtHave > 0)
				{
					int[] ArtId = ArrayAnomal [a].GetComponent<Anomalies_Scripts> ().ArtArrayId;
					GameObject Art = GameObject.FindWithTag ("Items").GetComponent<ItemsScripts> ().ArtifactArray [ArtId [Random.Range (0, ArtId.Length)]];
					if (Art.GetComponent<Artifact_Scripts> ().Price_Art <= DetectorfindMax)
					{
						for (int i = 0; i < SquadeFinder.GetComponent<Squade_Warrior> ().InventArray.Length; i++)
						{
							if (SquadeFinder.GetComponent<Squade_Warrior> ().InventArray [i] == null)
							{
								SquadeFinder.GetComponent<Squade_Warrior> ().InventArray [i] = Art;
								ArrayAnomal [a].GetComponent<Anomalies_Scripts> ().ArtHave--;
								i = 1000;
							}
						}
					}
					a = 1000;
				}
			}
			// The squad may use a detector again.
			SquadeFinder.GetComponent<Squade_Warrior> ().FindArt = false;
		}
		Destroy (gameObject);
	}
}
