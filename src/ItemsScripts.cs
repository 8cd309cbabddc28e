/*
 * Catalogue of item objects, found by the Items tag; artifact slots store indexes into
 * ArtifactArray.
 */
using UnityEngine;

public class ItemsScripts : MonoBehaviour {

    public GameObject[] WeaponArray;
    public GameObject[] ArmoreArray;
    public GameObject[] MedicArray;
    public GameObject[] DetectorIcon;
    public GameObject[] ArtifactArray;
    public GameObject[] QuestArray;
}
