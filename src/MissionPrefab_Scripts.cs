/*
 * Holds a mission icon sprite set in the inspector, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionPrefab_Scripts : MonoBehaviour {
public Sprite Mission_Icon;

}
