using UnityEngine;

//Класс в котором хранится инфа о предметах

[System.Serializable]
public class ItemInventScr_Class 
{
    public string TagItem;
    public int IndexIteminArray;

    public ItemInventScr_Class ()
    {
        // The text "Null" marks an unused slot, so a new item never holds a null TagItem.
        TagItem = "Null";
    }

}
