using UnityEngine;

//класс кешей с оружием для доп усиления

[System.Serializable]
public class Troop_Class 
{
    //уникалдьынй айди тот же 
    public int TroopIdentific;
}
