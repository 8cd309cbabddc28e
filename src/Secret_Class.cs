/*
 * Serializable container of twenty item slots plus an Identific. The constructor fills every slot
 * with a default item, so no slot starts as null.
 */
using UnityEngine;

//класс тайников на локации


[System.Serializable]
public class Secret_Class  {

    public ItemInventScr_Class[] InventItemArray = new ItemInventScr_Class[20];

    public int Identific;

    public Secret_Class ()
    {
        for (int i = 0; i < InventItemArray.Length; i++)
        {
            InventItemArray[i] = new ItemInventScr_Class();
        }
    }
}
