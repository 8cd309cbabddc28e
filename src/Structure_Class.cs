/*
 * Serializable building record holding health, old health, a weapon index, a position and an
 * owning group prefix whose default is the text Null.
 */
using UnityEngine;

//здания и убежища

[System.Serializable]
public class Structure_Class 
{
    public int Health;
    public int OldHealth;
    public int WeaponIndex;

    //pos
    public float XPos;
    public float YPos;

    //groupPref!!!
    public string Group_Pref;

    public Structure_Class ()
    {
        Group_Pref = "Null";
    }
}
