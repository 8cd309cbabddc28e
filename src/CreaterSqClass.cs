/*
 * Serializable squad recipe with build time, price, warrior count and name; its rank id array
 * starts as four entries of 999.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class CreaterSqClass
{
    public float TimeToCreate;
    public int price, warriorscount;
    public string NameSq;
    public int [] Warrior_Array_idsrank = new int [] { 999, 999, 999, 999 };
}
