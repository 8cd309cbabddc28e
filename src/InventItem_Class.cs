/*
 * Serializable inventory slot: a category tag, an item id and a count.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class InventItem_Class
{
    public string TagItem = string.Empty;
    public int Id , CountItems;
}
