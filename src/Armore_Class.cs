/*
 * Serializable record for one armor entry in the item catalogue, set up in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class Armore_Class
{
    public string Name;
    public Sprite Icon;
    public int Id,LvlArmore, Price, Size,Armore,ArmoreMutant, RadResist, DonateArmore;
}
