/*
 * Shows the items stored in a hidden stash (a Trader_Scripts on secretnow) as a list of locked
 * item rows. Start builds the list through RefreshItems, which clears the old rows, clones the row
 * template once per non-empty slot and closes the panel when there is nothing to show. On closing,
 * the stash object is hidden if none of its slots still has an item. The panel then plays its
 * "close" animation, and destr removes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class arena_secret_getpanel_scripts : MonoBehaviour
{
    /// <summary>
    /// Stash whose Trader_Scripts.ArrayItems are listed; set by the opener before Start runs.
    /// </summary>
    public GameObject secretnow;
    public GameObject pref_item;

    /// <summary>
    /// Vertical position of the next row; it goes down 42 per row and its final absolute value sets
    /// the list height.
    /// </summary>
    private float ypos;

    public void prss_close()
    {
        if (!checktohaves())
        {
            secretnow.gameObject.SetActive(false);
        }
        gameObject.GetComponent<Animator>().SetTrigger("close");
    }

    /// <summary>
    /// Returns true as soon as any slot has a tag; an empty tag marks an empty slot.
    /// </summary>
    bool checktohaves()
    {
        for (int i = 0; i < secretnow.GetComponent<Trader_Scripts>().ArrayItems.Length; i++)
        {
            if (secretnow.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem != string.Empty)
            {
                return true;
            }
        }
        return false;
    }

    public void destr()
    {
        Destroy(gameObject);
    }

    void Start()
    {
        RefreshItems();
    }

    public void RefreshItems()
    {
        int first_person_count = 0;
        ypos = 0;

        if (secretnow)
        {
            // Only active children are removed, so the template row is kept for cloning as long as
            // it is inactive.
            foreach (Transform child in pref_item.transform.parent)
            {
                if (child.gameObject.activeSelf)
                {
                    Destroy(child.gameObject);
                }
            }

            for (int i = 0; i < secretnow.GetComponent<Trader_Scripts>().ArrayItems.Length; i++)
            {
                if (secretnow.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem != string.Empty)
                {
                    first_person_count++;
                    GameObject itm = Instantiate(pref_item) as GameObject;
                    itm.transform.SetParent(pref_item.transform.parent);
                    // Scale is reset after parenting so the clone keeps the template's size inside
                    // the list.
                    itm.transform.localScale = new Vector2(1, 1);
                    itm.gameObject.SetActive(true);
                    itm.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, ypos);
                    // Three items put rows at 0, -42 and -84 and leave ypos at -126, giving a
                    // content height of 126.
                    ypos -= 42;
                    itm.GetComponent<arena_inventory_item_scripts>().Id = secretnow.GetComponent<Trader_Scripts>().ArrayItems[i].Id;
                    itm.GetComponent<arena_inventory_item_scripts>().TagItem = secretnow.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem;
                    itm.GetComponent<arena_inventory_item_scripts>().CountItems = secretnow.GetComponent<Trader_Scripts>().ArrayItems[i].CountItems;
                    // Stash rows are marked blocked.
                    itm.GetComponent<arena_inventory_item_scripts>().block = true;

                    int id_iten_1 = secretnow.GetComponent<Trader_Scripts>().ArrayItems[i].Id;
                    string new_name = string.Empty;
                    Sprite icon_sprite = null;

                    // The tag chooses which catalog in Items the Id indexes; any other tag leaves
                    // an empty name and no icon.
                    switch (secretnow.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem)
                    {
                        case "Weapon":
                            new_name = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[id_iten_1].Name;
                            icon_sprite = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[id_iten_1].Icon;
                            break;
                        case "Armore":
                            new_name = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[id_iten_1].Name;
                            icon_sprite = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[id_iten_1].Icon;
                            break;
                        case "Equip":
                            new_name = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[id_iten_1].Name;
                            icon_sprite = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[id_iten_1].Icon;
                            break;
                        case "Art":
                            new_name = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[id_iten_1].Name;
                            icon_sprite = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[id_iten_1].Icon;
                            break;
                    }

                    itm.GetComponent<arena_inventory_item_scripts>().Icn.sprite = icon_sprite;
                    itm.GetComponent<arena_inventory_item_scripts>().t_count.text = (string.Empty + new_name + " (" + itm.GetComponent<arena_inventory_item_scripts>().CountItems.ToString() + ")").ToUpper();
                }
            }

            pref_item.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(pref_item.transform.parent.GetComponent<RectTransform>().sizeDelta.x, Mathf.Abs(ypos));
        }

        // With no stash, or a stash with no items, the panel closes right away.
        if (first_person_count == 0)
        {
            prss_close();
        }
    }
}
