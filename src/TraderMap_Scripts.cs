/*
 * Holds the trader objects and a trade icon set in the inspector.
 */
using UnityEngine;

public class TraderMap_Scripts : MonoBehaviour {

    public GameObject[] Trader_Array;
    public Sprite IconTrade;
}
