/*
 * Serializable record for one artifact in the catalogue: name, icon, id, price and size, plus a
 * group of integer stat modifiers listed under an inspector header.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Artifact_Class
{
    public string Name;
    public Sprite Icon;
    public int Id, Price, Size;

    [Header("Свойства артов")]
    public int Rad_added_removed;
    public int Arm_added_removed;
    public int Hel_added;
    public int Res_added_removed;
    public int Hun_added_removed;
    public int WeaponDamage_Aded;
    public int Mut_armore_added;

}
