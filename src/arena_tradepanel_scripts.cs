/*
 * Runs a shop screen where the local player buys items from the current trader and sells items to
 * them. Start reads the player's actor and the trader from the shared arena_go.argo object, fills
 * in names, icons and button labels, then builds both item grids. Clicking an item calls show_buy
 * or show_sell, which store the item's id, tag and price in private fields. press_buy_now and
 * press_sel_now then act on those fields, so one of the show methods must run before them. After
 * each trade the money label and the player's grid are rebuilt from the actor's current inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class arena_tradepanel_scripts : MonoBehaviour
{
    /// <summary>
    /// Trader object taken from the players UI in Start; its Trader_Scripts supplies the NPC id for
    /// the header and the list of goods for the trader grid.
    /// </summary>
    GameObject Trader;
    /// <summary>
    /// The local player's actor; its mp_warrior_scripts Inventory is read again on every rebuild of
    /// the player grid, so the grid always matches the inventory after a trade.
    /// </summary>
    GameObject Actor;
    //-- components --
    public Image ic_my;
    public Image ic_trader;
    public Text t_my_name;
    public Text t_tradername;
    public Text t_sbp_name_item;
    public Text t_sbp_price_item;
    public Text t_sbp_buy;
    public Text t_sbp_sell;
    public Text t_sbp_back;
    /// <summary>
    /// Template row for the player grid. Clones go under its parent, and its anchored position is
    /// the grid origin that every row restarts from. Rebuilds destroy only active children of
    /// MyInvRc, so an inactive template there is left in place.
    /// </summary>
    public GameObject Pref_my_item;
    public GameObject Pref_trad_item;
    public GameObject btn_buy;
    public GameObject btn_sell;
    public GameObject panel_buy_sell;
    public RectTransform MyInvRc;
    public RectTransform TrInvRc;
    /// <summary>
    /// Indexed by the bstat passed to show_descript, one description popup per grid; hide_descript
    /// closes both entries 0 and 1.
    /// </summary>
    public RectTransform[] Descr_panel;
    public Text[] t_descript;

    /// <summary>
    /// Set once in Start; the grid builders call check_fo_wchv again instead of reading this field.
    /// </summary>
    public bool ContentHave;
    /// <summary>
    /// The item chosen by the last show_buy or show_sell. For a sale the stored price is already
    /// halved.
    /// </summary>
    private int nowitem_id;
    private int nowitem_price;
    private string nowitem_string;




    // Use this for initialization
    void Start ()
    {
        // Actor and Trader must be set here before the grid builders at the end of Start run,
        // because both builders read them.
        Actor = arena_go.argo.Players[arena_go.argo.my_player_id].actor.gameObject;
        Trader = arena_go.argo.ui_player_interface.GetComponent<arena_players_ui_scripts>().nowtrader;
        int idsowner = Trader.GetComponent<Trader_Scripts>().Id_Npc;
        ic_my.sprite = arena_go.argo.Players[arena_go.argo.my_player_id].icon_player;
        ic_trader.sprite = arena_go.argo.prefab_items.GetComponent<Items>().array_all_npc[idsowner].Icon;
        // The trader header shows "--- RUB" where the player's header shows an amount of money.
        t_tradername.text = arena_go.argo.prefab_items.GetComponent<Items>().array_all_npc[idsowner].Name + "\n--- RUB";
        //check product for WCHV
        ContentHave = MainMethods_Scripts.check_fo_wchv();


        t_sbp_buy.text = arena_go.argo.event_strings[32].ToUpper();
        t_sbp_sell.text = arena_go.argo.event_strings[33].ToUpper();
        t_sbp_back.text = arena_go.argo.event_strings[34].ToUpper();
        updMoney();
        load_my_invent();
        load_trader_invent();
    }

    /// <summary>
    /// Looks up the name and price in the Items table that matches the tag and stores the selection
    /// for the buy and sell buttons. An unknown tag leaves the name empty and the price 0, and the
    /// panel then shows "0 RUB".
    /// </summary>
    private void get_sellbut_info(string tagitem, int iditem, bool selling = false)
    {
        //get info from integen ---
        nowitem_id = iditem;
        nowitem_string = tagitem;
        string names = string.Empty;
        int price = 0;
        switch (tagitem)
        {
            case "Equip":
                names = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[iditem].Name;
                price = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[iditem].Price;
                break;
            case "Weapon":
                names = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[iditem].Name;
                price = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[iditem].Price;
                break;
            case "Armore":
                names = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[iditem].Name;
                price = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[iditem].Price;
                break;
            case "Art":
                names = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[iditem].Name;
                price = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[iditem].Price;
                break;
        }
        if (selling)
        {
            // Integer division rounds down, so an item priced 15 sells for 7 and one priced 1
            // sells for 0.
            price /= 2;
        }
        nowitem_price = price;
        // Prefixing string.Empty turns a null name into an empty string before ToUpper is called.
        t_sbp_name_item.text = (string.Empty + names).ToUpper();
        t_sbp_price_item.text = string.Empty + price + " RUB";
    }
    /// <summary>
    /// Opens the trade panel at full price with only the buy button visible.
    /// </summary>
    public void show_buy(GameObject item)
    {
        //swith item bought
        get_sellbut_info(item.GetComponent<arena_tradepanel_item_scripts>().TagItem, item.GetComponent<arena_tradepanel_item_scripts>().Id, false);
        panel_buy_sell.SetActive(true);
        btn_buy.SetActive(true);
        btn_sell.SetActive(false);

    }
    /// <summary>
    /// Same as show_buy, but with the halved price and only the sell button visible.
    /// </summary>
    public void show_sell(GameObject item)
    {
        get_sellbut_info(item.GetComponent<arena_tradepanel_item_scripts>().TagItem, item.GetComponent<arena_tradepanel_item_scripts>().Id, true);
        panel_buy_sell.SetActive(true);
        btn_buy.SetActive(false);
        btn_sell.SetActive(true);
    }

    /// <summary>
    /// The check uses &lt;=, so the player can spend their last coin. For example, Money 100 and
    /// price 100 buys the item and leaves 0.
    /// </summary>
    public void press_buy_now()
    {
        if (nowitem_price <= arena_go.argo.Money)
        {
            arena_go.argo.Money -= nowitem_price;
            panel_buy_sell.SetActive(false);
            // The item is added only after the money is taken. The grid is then rebuilt so the new
            // item appears.
            arena_go.argo.put_item_to_actor(nowitem_id, nowitem_string);
            updMoney();
            load_my_invent();
        }
        else
        {
            //not money-----------
            panel_buy_sell.SetActive(false);
            // Event string 35 is shown as the message when the player cannot afford the item;
            // Money is left unchanged.
            arena_go.argo.show_panel_message(arena_go.argo.event_strings[35]);
        }
    }

    /// <summary>
    /// Adds the stored (halved) price to Money, then removes the item from the actor. No money
    /// check is needed because the player gains money.
    /// </summary>
    public void press_sel_now()
    {
        arena_go.argo.Money += nowitem_price;
        arena_go.argo.remove_item_from_actor(nowitem_id, nowitem_string);
        panel_buy_sell.SetActive(false);//hide
        updMoney();
        load_my_invent();
    }

    /// <summary>
    /// Fills and shows the popup for one grid. The popup takes the item's x position so it sits
    /// over that column, and its y is fixed at 0.
    /// </summary>
    public void show_descript(GameObject item, int bstat)
    {
        //get description
        t_descript[bstat].text = string.Empty + arena_go.argo.get_dscript_item(item.GetComponent<arena_tradepanel_item_scripts>().Id,
                                                                               item.GetComponent<arena_tradepanel_item_scripts>().TagItem);
        Descr_panel[bstat].GetComponent<Animator>().SetTrigger("show");
        Descr_panel[bstat].anchoredPosition=new Vector3(item.GetComponent<RectTransform>().anchoredPosition.x, 0, 0);
        Descr_panel[bstat].gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides both popups and also moves them far off to (1000, 1000).
    /// </summary>
    public void hide_descript()
    {
        Descr_panel[0].anchoredPosition = new Vector2(1000,1000);
        Descr_panel[0].gameObject.SetActive(false);
        Descr_panel[1].anchoredPosition = new Vector2(1000, 1000);
        Descr_panel[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the player grid in two passes. Equip, Weapon and Art go first, in rows 7 units wide
    /// and 30 high. Armore goes next, in rows 9 units wide and 60 high, starting on a fresh row.
    /// Any other tag is skipped.
    /// </summary>
    public void load_my_invent()
    {
        // Destroy takes effect at the end of the frame, so removing old clones inside this foreach
        // does not disturb the loop.
        foreach(Transform destroy in MyInvRc.transform)
        {
            if (destroy.gameObject.activeSelf)
            {
                Destroy(destroy.gameObject);
            }
        }

        int countitem = 0;
        float XinPos = Pref_my_item.GetComponent<RectTransform>().anchoredPosition.x;
        float YinPos = Pref_my_item.GetComponent<RectTransform>().anchoredPosition.y;
        int col_sizes = 0;
        Sprite ic = null;
        float expl_size = 300;

        //add weapon equip artif...
        for (int i=0;i<Actor.GetComponent<mp_warrior_scripts>().Inventory.Length;i++)
        {
            string tagname = Actor.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem;
            int idnum = Actor.GetComponent<mp_warrior_scripts>().Inventory[i].Id;
            bool donatelkok = false;
            int  sizes = 0;

            if (tagname == "Equip" || tagname == "Weapon" || tagname == "Art")
            {
                switch(tagname)
                {
                    case "Equip":
                        ic = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[idnum].Icon;
                        sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[idnum].Size;
                        break;
                    case "Weapon":
                        ic = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[idnum].Icon;
                        sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[idnum].Size;
                        donatelkok = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[idnum].WeaponDonate == 1 ? true : false;
                        break;
                    case "Art":
                        ic = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[idnum].Icon;
                        sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[idnum].Size;
                        break;
                }

                // Starts a new row when the item is wider than the space left. With 5 of 7 units
                // used, a size-3 item wraps (2 < 3), while a size-2 item fits and fills the row.
                if (7 - col_sizes < sizes)//if not full line next line
                {
                    //do old line
                    XinPos = Pref_my_item.GetComponent<RectTransform>().anchoredPosition.x;
                    col_sizes = 0;
                    YinPos -= 30;
                    expl_size -= 35;
                }
                //create prefab clone

                var itm = Instantiate(Pref_my_item);
                itm.transform.SetParent(Pref_my_item.transform.parent);
                itm.transform.localScale = new Vector3(1, 1, 1);
                itm.GetComponent<RectTransform>().anchoredPosition = new Vector3(XinPos, YinPos, 0);
                itm.SetActive(true);
                itm.GetComponent<arena_tradepanel_item_scripts>().Icn.sprite = ic; ic = null;
                // Each unit is 27.5 wide but the cursor moves 30 per unit, so a size-2 item is 55
                // wide in a 60 step.
                itm.GetComponent<RectTransform>().sizeDelta = new Vector3(27.5f * sizes,25);
                itm.GetComponent<arena_tradepanel_item_scripts>().TagItem = tagname;
                itm.GetComponent<arena_tradepanel_item_scripts>().Id = idnum;
                itm.GetComponent<arena_tradepanel_item_scripts>().Bstat = 0;
                itm.GetComponent<arena_tradepanel_item_scripts>().CountItems = Actor.GetComponent<mp_warrior_scripts>().Inventory[i].CountItems;
                itm.GetComponent<arena_tradepanel_item_scripts>().t_count.text = string.Empty+ itm.GetComponent<arena_tradepanel_item_scripts>().CountItems;
                itm.GetComponent<arena_tradepanel_item_scripts>().NumInInvent = i;
                // A paid weapon (WeaponDonate == 1) is drawn at half alpha and flagged with
                // donateblockstat = 1 when check_fo_wchv fails.
                if (donatelkok && !MainMethods_Scripts.check_fo_wchv())
                {
                    itm.GetComponent<arena_tradepanel_item_scripts>().Icn.color = new Color(1, 1, 1, 0.5f);
                    itm.GetComponent<arena_tradepanel_item_scripts>().donateblockstat = 1;
                }
                countitem += 1;
                XinPos += 30 * sizes;
                col_sizes += sizes;
                // A row that becomes exactly full wraps at once, so the next item starts at the
                // origin x.
                if (col_sizes >= 7)
                {
                    col_sizes = 0;
                    YinPos -= 30;
                    XinPos = Pref_my_item.GetComponent<RectTransform>().anchoredPosition.x;
                    expl_size -= 35;
                }
            }
        }
        //pass to armore lines--------
        if (col_sizes > 0)
        {
            col_sizes = 0;
            YinPos -= 30;
            countitem = 0;
        }
        XinPos = Pref_my_item.GetComponent<RectTransform>().anchoredPosition.x;
        //fill inventory 
        for (int i = 0; i < Actor.GetComponent<mp_warrior_scripts>().Inventory.Length; i++)
        {
            string tagname = Actor.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem;
            int idnum = Actor.GetComponent<mp_warrior_scripts>().Inventory[i].Id;
            if (tagname == "Armore")
            {
                int sizes = 0;
                ic = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[Actor.GetComponent<mp_warrior_scripts>().Inventory[i].Id].Icon;
                sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[Actor.GetComponent<mp_warrior_scripts>().Inventory[i].Id].Size;
                // Armour rows are 9 units wide. Here each unit is 25 wide and the cursor also
                // moves 25 per unit, so armour items sit with no gap.
                if (9 - col_sizes < sizes)//if not full line next line
                {
                    //do old line
                    XinPos = Pref_my_item.GetComponent<RectTransform>().anchoredPosition.x;
                    col_sizes = 0;
                    YinPos -= 60;
                    expl_size -= 60;
                }
                //create prefab clone

                var itm = Instantiate(Pref_my_item);
                itm.transform.SetParent(Pref_my_item.transform.parent);
                itm.transform.localScale = new Vector3(1, 1, 1);
                itm.GetComponent<RectTransform>().anchoredPosition = new Vector3(XinPos, YinPos, 0);
                itm.SetActive(true);
                itm.GetComponent<arena_tradepanel_item_scripts>().Icn.sprite = ic; ic = null;
                itm.GetComponent<RectTransform>().sizeDelta = new Vector3(25 * sizes, 55);
                itm.GetComponent<arena_tradepanel_item_scripts>().TagItem = tagname;
                itm.GetComponent<arena_tradepanel_item_scripts>().Id = idnum;
                itm.GetComponent<arena_tradepanel_item_scripts>().Bstat = 0;
                itm.GetComponent<arena_tradepanel_item_scripts>().CountItems = Actor.GetComponent<mp_warrior_scripts>().Inventory[i].CountItems;
                itm.GetComponent<arena_tradepanel_item_scripts>().t_count.text = string.Empty + itm.GetComponent<arena_tradepanel_item_scripts>().CountItems;
                itm.GetComponent<arena_tradepanel_item_scripts>().NumInInvent = i;
                XinPos += 25 * sizes;
                col_sizes += sizes;
                if (col_sizes >= 9)
                {
                    col_sizes = 0;
                    YinPos -= 60;
                    XinPos = Pref_my_item.GetComponent<RectTransform>().anchoredPosition.x;
                    expl_size -= 60;
                }
            }
        }
        // Makes the scroll content tall enough for the rows. If the last row ends at YinPos -90,
        // the height becomes 390.
        MyInvRc.sizeDelta = new Vector2(MyInvRc.sizeDelta.x, Mathf.Abs(YinPos)+300);
    }

    /// <summary>
    /// Builds the trader grid with the same two-pass layout as load_my_invent, reading from the
    /// trader's ArrayItems. Non-armour rows get Bstat 1, so their popup uses Descr_panel[1].
    /// </summary>
    public void load_trader_invent()
    {
        foreach (Transform destroy in TrInvRc.transform)
        {
            if (destroy.gameObject.activeSelf)
            {
                Destroy(destroy.gameObject);
            }
        }

        int countitem = 0;
        float XinPos = Pref_trad_item.GetComponent<RectTransform>().anchoredPosition.x;
        float YinPos = Pref_trad_item.GetComponent<RectTransform>().anchoredPosition.y;
        int col_sizes = 0;
        Sprite ic = null;
        float expl_size = 300;

        //add weapon equip artif...
        for (int i = 0; i < Trader.GetComponent<Trader_Scripts>().ArrayItems.Length; i++)
        {
            string tagname = Trader.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem;
            int idnum = Trader.GetComponent<Trader_Scripts>().ArrayItems[i].Id;
            bool donatelkok = false;
            int sizes = 0;

            if (tagname == "Equip" || tagname == "Weapon" || tagname == "Art")
            {
                switch (tagname)
                {
                    case "Equip":
                        ic = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[idnum].Icon;
                        sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_equip[idnum].Size;
                        break;
                    case "Weapon":
                        ic = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[idnum].Icon;
                        sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[idnum].Size;
                        donatelkok = arena_go.argo.prefab_items.GetComponent<Items>().all_weapon[idnum].WeaponDonate == 1;
                        break;                    
                    case "Art":
                        ic = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[idnum].Icon;
                        sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_artifact[idnum].Size;
                        break;
                }

                if (7 - col_sizes < sizes)//if not full line next line
                {
                    //do old line
                    XinPos = Pref_trad_item.GetComponent<RectTransform>().anchoredPosition.x;
                    col_sizes = 0;
                    YinPos -= 30;
                    expl_size -= 35;
                }
                //create prefab clone

                var itm = Instantiate(Pref_trad_item);
                itm.transform.SetParent(Pref_trad_item.transform.parent);
                itm.transform.localScale = new Vector3(1, 1, 1);
                itm.GetComponent<RectTransform>().anchoredPosition = new Vector3(XinPos, YinPos, 0);
                itm.SetActive(true);
                itm.GetComponent<arena_tradepanel_item_scripts>().Icn.sprite = ic; ic = null;
                itm.GetComponent<RectTransform>().sizeDelta = new Vector3(27.5f * sizes, 25);
                itm.GetComponent<arena_tradepanel_item_scripts>().TagItem = tagname;
                itm.GetComponent<arena_tradepanel_item_scripts>().Id = idnum;
                itm.GetComponent<arena_tradepanel_item_scripts>().Bstat = 1; //for trader 
                // Non-armour trader rows show "---" instead of a count.
                itm.GetComponent<arena_tradepanel_item_scripts>().CountItems = 999; //for trader
                itm.GetComponent<arena_tradepanel_item_scripts>().t_count.text =  "---";
                itm.GetComponent<arena_tradepanel_item_scripts>().NumInInvent = i;
                // The trader's paid weapons are locked the same way, and a locked row cannot be bought.
                if (donatelkok && !MainMethods_Scripts.check_fo_wchv())
                {
                    itm.GetComponent<arena_tradepanel_item_scripts>().Icn.color = new Color(1, 1, 1, 0.5f);
                    itm.GetComponent<arena_tradepanel_item_scripts>().donateblockstat = 1;
                }
                countitem += 1;
                XinPos += 30 * sizes;
                col_sizes += sizes;
                if (col_sizes >= 7)
                {
                    col_sizes = 0;
                    YinPos -= 30;
                    XinPos = Pref_trad_item.GetComponent<RectTransform>().anchoredPosition.x;
                    expl_size -= 35;
                }
            }
        }
        //pass to armore lines--------
        if (col_sizes > 0)
        {
            col_sizes = 0;
            YinPos -= 30;
            countitem = 0;
        }
        XinPos = Pref_trad_item.GetComponent<RectTransform>().anchoredPosition.x;
        //----fils armore
        for (int i = 0; i < Trader.GetComponent<Trader_Scripts>().ArrayItems.Length; i++)
        {
            string tagname = Trader.GetComponent<Trader_Scripts>().ArrayItems[i].TagItem;
            int idnum = Trader.GetComponent<Trader_Scripts>().ArrayItems[i].Id;
            if (tagname == "Armore")
            {
                int sizes = 0;
                ic = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[Trader.GetComponent<Trader_Scripts>().ArrayItems[i].Id].Icon;
                sizes = arena_go.argo.prefab_items.GetComponent<Items>().all_armore[Trader.GetComponent<Trader_Scripts>().ArrayItems[i].Id].Size;
               
                if (9 - col_sizes < sizes)//if not full line next line
                {
                    //do old line
                    XinPos = Pref_trad_item.GetComponent<RectTransform>().anchoredPosition.x;
                    col_sizes = 0;
                    YinPos -= 60;
                    expl_size -= 60;
                }
                //create prefab clone

                var itm = Instantiate(Pref_trad_item);
                itm.transform.SetParent(Pref_trad_item.transform.parent);
                itm.transform.localScale = new Vector3(1, 1, 1);
                itm.GetComponent<RectTransform>().anchoredPosition = new Vector3(XinPos, YinPos, 0);
                itm.SetActive(true);
                itm.GetComponent<arena_tradepanel_item_scripts>().Icn.sprite = ic; ic = null;
                itm.GetComponent<RectTransform>().sizeDelta = new Vector3(25 * sizes, 55);
                itm.GetComponent<arena_tradepanel_item_scripts>().TagItem = tagname;
                itm.GetComponent<arena_tradepanel_item_scripts>().Id = idnum;
                // Unlike the trader's other rows, armour rows show the counts stored in
                // ArrayItems.
                itm.GetComponent<arena_tradepanel_item_scripts>().CountItems = Trader.GetComponent<Trader_Scripts>().ArrayItems[i].CountItems;
                itm.GetComponent<arena_tradepanel_item_scripts>().t_count.text = string.Empty + itm.GetComponent<arena_tradepanel_item_scripts>().CountItems;
                itm.GetComponent<arena_tradepanel_item_scripts>().NumInInvent = i;
                XinPos += 25 * sizes;
                col_sizes += sizes;
                if (col_sizes >= 9)
                {
                    col_sizes = 0;
                    YinPos -= 60;
                    XinPos = Pref_trad_item.GetComponent<RectTransform>().anchoredPosition.x;
                    expl_size -= 60;
                }
            }
        }
        TrInvRc.sizeDelta = new Vector2(TrInvRc.sizeDelta.x, Mathf.Abs(YinPos)+300);
    }

    /// <summary>
    /// Closes the shop by destroying the whole panel object.
    /// </summary>
    public void press_exit()
    {
        Destroy(this.gameObject);
    }

    public void updMoney()
    {
        // Shows the player's name and their current Money on two lines; it is called again after
        // every buy or sell.
        t_my_name.text = arena_go.argo.Players[arena_go.argo.my_player_id].name_stalker + "\n" + arena_go.argo.Money+" RUB";
    }
}
