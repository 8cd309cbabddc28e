using UnityEngine;

//класс локаций с возможными полями в том числе зан ли она


[System.Serializable]
public class LocalScr_Class
{
    /// <summary>
    /// There is no constructor, so these strings start as null references, not the text "Null".
    /// </summary>
    public string BaseGroup;
    public string ControlPref;

    //уникальный айди
    public int Identific;
}
