/*
 * Shows two squads' inventories side by side and moves items between them one unit at a time. The
 * caller sets Sq_inf_1, Sq_inf_2 and the sqi_ objects, then calls rStart, which sets the labels
 * and builds both lists. Each row is a cloned exchange_panel_item_scripts, and its click comes
 * back to put_to_Squade. That method transfers one unit through Loader.msc and rebuilds both
 * lists. Closing restores Time.timeScale and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 1591

public class exchange_panel_scripts : MonoBehaviour
{
    public GameObject Pref_1_item, Pref_2_item, Cont_1, Cont_2, sqi_1, sqi_2;
    public Squade_Scripts Sq_inf_1, Sq_inf_2;
    public RectTransform rct_1, rct_2;
    public Text t_1_label, t_2_label, t_descr_label;
    float Posy1, Posy2;

    public void rStart()
    {
        t_1_label.text = (string.Empty + Sq_inf_1.PlNameSq).ToUpper();
        t_2_label.text = (string.Empty + Sq_inf_2.PlNameSq).ToUpper();
        t_descr_label.text = Loader.lngc.EventsText[96].ToUpper();
        Load_first();
        Load_second();
    }

    public void put_to_Squade(int Idsq, int item_id, string item_tag)
    {
        // If either squad reference is missing, the panel shows an error message and closes
        // without transferring anything. A destroyed Unity object also compares equal to null
        // here.
        if (Sq_inf_1 == null || Sq_inf_2 == null)
        {
            Loader.msc.show_panel_message(Loader.lngc.EventsText[9], Loader.lngc.EventsText[76], false, false);
            press_close_panel();
            return;
        }

        // Idsq names the source side. A value of 1 moves one unit from sqi_1 to sqi_2, and any
        // other value moves one unit from sqi_2 to sqi_1. Each move deletes from the source first,
        // then adds to the target.
        if (Idsq == 1)
        {
            Loader.msc.DeleteitemfromSquade(sqi_1, 1, item_id, item_tag);
            Loader.msc.addItemToSquade(sqi_2, item_tag, item_id, 1);
        }
        else
        {
            Loader.msc.DeleteitemfromSquade(sqi_2, 1, item_id, item_tag);
            Loader.msc.addItemToSquade(sqi_1, item_tag, item_id, 1);
        }
        // Both lists are rebuilt from the Inventory arrays, so changed counts and emptied slots
        // show at once.
        Load_first();
        Load_second();
    }

    /// <summary>
    /// Rebuilds the left list. Only active children of Cont_1 are destroyed, so an inactive
    /// template kept there survives. Destroy is deferred to the end of the frame, which makes
    /// removing children while iterating them harmless. The method then clones one row per slot
    /// whose TagItem is non-empty, placing rows 35 units apart from y = -5.
    /// </summary>
    public void Load_first()
    {
        Posy1 = -5;
        foreach (Transform child in Cont_1.transform)
        {
            if (child.gameObject.activeSelf)
                Destroy(child.gameObject);
        }
        for (int i = 0; i < Sq_inf_1.Inventory.Length; i++)
        {
            if (Sq_inf_1.Inventory[i].TagItem != string.Empty)
            {
                GameObject go = Instantiate(Pref_1_item) as GameObject;
                go.transform.SetParent(Pref_1_item.transform.parent);
                go.transform.localScale = new Vector2(1, 1);
                go.gameObject.SetActive(true);
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(-2, Posy1);
                Posy1 -= 35;
                go.GetComponent<exchange_panel_item_scripts>().IdItm = Sq_inf_1.Inventory[i].Id;
                go.GetComponent<exchange_panel_item_scripts>().TagItems = Sq_inf_1.Inventory[i].TagItem;
                go.GetComponent<exchange_panel_item_scripts>().CountItm = Sq_inf_1.Inventory[i].CountItems;
                go.GetComponent<exchange_panel_item_scripts>().id_sq = 1;
                go.GetComponent<exchange_panel_item_scripts>().rStart();
            }
        }
        // The content height follows the row count. For example, 3 items leave Posy1 at -5 - 3*35
        // = -110, so the height becomes 110, and an empty inventory gives 5.
        rct_1.sizeDelta = new Vector2(rct_1.sizeDelta.x, Mathf.Abs(Posy1));
    }

    /// <summary>
    /// Mirrors Load_first for the right list. Its rows carry id_sq = 2, so clicking them moves
    /// items out of squad 2.
    /// </summary>
    public void Load_second()
    {
        Posy2 = -5;
        foreach (Transform child in Cont_2.transform)
        {
            if (child.gameObject.activeSelf)
                Destroy(child.gameObject);
        }
        for (int i = 0; i < Sq_inf_2.Inventory.Length; i++)
        {
            if (Sq_inf_2.Inventory[i].TagItem != string.Empty)
            {
                GameObject go = Instantiate(Pref_2_item) as GameObject;
                go.transform.SetParent(Pref_2_item.transform.parent);
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(-2, Posy2);
                go.transform.localScale = new Vector2(1, 1);
                go.gameObject.SetActive(true);
                Posy2 -= 35;
                go.GetComponent<exchange_panel_item_scripts>().IdItm = Sq_inf_2.Inventory[i].Id;
                go.GetComponent<exchange_panel_item_scripts>().TagItems = Sq_inf_2.Inventory[i].TagItem;
                go.GetComponent<exchange_panel_item_scripts>().CountItm = Sq_inf_2.Inventory[i].CountItems;
                go.GetComponent<exchange_panel_item_scripts>().id_sq = 2;
                go.GetComponent<exchange_panel_item_scripts>().rStart();
            }
        }
        rct_2.sizeDelta = new Vector2(rct_2.sizeDelta.x, Mathf.Abs(Posy2));
    }

    /// <summary>
    /// Restores the time scale stored in Loader.lngc.TimScale before destroying the whole panel
    /// object.
    /// </summary>
    public void press_close_panel()
    {
        Time.timeScale = Loader.lngc.TimScale;
        Destroy(gameObject);
    }

}
