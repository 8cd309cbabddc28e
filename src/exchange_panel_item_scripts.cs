/*
 * One row in a list of items exchanged between two squads. exchange_panel_scripts fills IdItm,
 * TagItems, CountItm and id_sq, then calls rStart, which reads the item name from the Loader.itmc
 * table chosen by the tag and sets the matching class icon. A click asks the owning panel to move
 * one unit of this item out of squad id_sq.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

#pragma warning disable 1591

public class exchange_panel_item_scripts : MonoBehaviour, IPointerClickHandler
{
    public GameObject MainPanel;
    public int IdItm, CountItm, id_sq;
    public string TagItems;
    public Text t_label_item;
    public Image ic_item;
    public Sprite[] SpritClassItem;


    public void rStart()
    {
        string itm_name = string.Empty;
        // A tag other than these four leaves itm_name empty and keeps the prefab's sprite.
        // SpritClassItem must be ordered Weapon, Armore, Equip, Art.
        switch (TagItems)
        {
            case "Weapon":
                itm_name = Loader.itmc.all_weapon[IdItm].Name;
                ic_item.sprite = SpritClassItem[0];
                break;
            case "Armore":
                itm_name = Loader.itmc.all_armore[IdItm].Name;
                ic_item.sprite = SpritClassItem[1];
                break;
            case "Equip":
                itm_name = Loader.itmc.all_equip[IdItm].Name;
                ic_item.sprite = SpritClassItem[2];
                break;
            case "Art":
                itm_name = Loader.itmc.all_artifact[IdItm].Name;
                ic_item.sprite = SpritClassItem[3];
                break;
        }

        t_label_item.text = (string.Empty + itm_name + "  <color=grey>(" + CountItm + ")</color>").ToUpper();

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        MainPanel.GetComponent<exchange_panel_scripts>().put_to_Squade(id_sq, IdItm, TagItems);
    }
}
