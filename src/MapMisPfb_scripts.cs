/*
 * Holds three inspector-filled GameObject arrays for troops, control and base, with no behaviour.
 */
using UnityEngine;

public class MapMisPfb_scripts : MonoBehaviour {

public GameObject[] Local_Troops;
public GameObject[] Local_Control;
public GameObject[] Local_Base;

}
