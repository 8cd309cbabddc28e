/*
 * Serializable lair record: a work flag, health and a 2D position held in Px and Py.
 */
using UnityEngine;

[System.Serializable]
public class Logovo_Class 
{
    public int LogovoWork;
    public int Healthlogovo;

    //pos
    public float Px;
    public float Py;
}
