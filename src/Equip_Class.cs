/*
 * Serializable catalogue record for one equipment item and its numeric effects.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Equip_Class
{
    public string Name, Addtag;
    public Sprite Icon;
    public int Id, Price, Size,add_hp, RadiationAdd,HungerAdd,ArtMaxPrice;
}
