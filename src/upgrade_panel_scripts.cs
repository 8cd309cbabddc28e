/*
 * Drives the perk upgrade screen, which shows the player group's money and upgrade points and one
 * row for each of eight perks. On opening it calls Loader.lngc.Pause and builds each row from the
 * bonus value stored in Loader.msc. Pressing a row's button records that row in NowPerc and fills
 * the confirmation panel with its prices. Paying with money or points then calls uPerc, which
 * advances the perk one level, writes the new bonus back to Loader.msc, and redraws the row and
 * totals. Closing restores Time.timeScale from Loader.lngc.TimScale and destroys the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgrade_panel_scripts : MonoBehaviour
{
    /// <summary>
    /// t_label_money and t_label_point show the totals on the main screen; the t_lb_ labels belong
    /// to the confirmation panel Panel_up.
    /// </summary>
    public Text t_label_money, t_label_point, t_lb_panel_up, t_lb_money, t_lb_point;

    /// <summary>
    /// One perk row. bonus_fo_level lists the bonus value for each level, and the value stored in
    /// Loader.msc identifies the current level by lookup. idperc picks the case in uPerc and must
    /// match the row the instance is assigned to: 0 capturing, 1 sale prices, 2 art stalking, 3
    /// loot chance, 4 defence, 5 assault, 6 art hunter, 7 mutant hunter. uPerc reads bonus_fo_level
    /// at the raised level, and that level can reach MaxLevel, so the array needs at least MaxLevel
    /// + 1 entries.
    /// </summary>
    [System.Serializable]
    public class upPerk
    {
        public int MaxLevel, NowLevel, price_point, price_money, idperc;
        public int[] bonus_fo_level;
        public Text t_label_tx, t_lb_up_btn;
        public Slider slr_value;
        public Button btn_up;
    }

    public upPerk up_perk_capturing, up_sale_prices_perc, up_art_stalk, up_lootchence, up_deftactic, up_assaulttactic, up_arthunter, up_muthunter;
    public GameObject Panel_up;

    /// <summary>
    /// Set by a press_up_ method. press_up_money and press_up_point dereference it without a check,
    /// and uPerc clears it only after a successful purchase.
    /// </summary>
    upPerk NowPerc;

    void Start()
    {
        Loader.lngc.Pause();
        LoadResources();

        // Each loader fills only its own row, so this order, which differs from the idperc order
        // in uPerc, has no effect.
        load_up_Capturing();
        load_up_sale_prices();
        load_up_art_stalking();
        load_up_lootchenge();
        load_up_arthunting();
        load_up_assault_tactic();
        load_up_defence_tactic();
        load_up_mutant_hunter();
    }


    void LoadResources()
    {
        // Reads the player's group money and the shared upgrade points; this is called again after
        // every purchase so the totals stay current.
        t_label_money.text = Loader.msc.MGC.GetComponent<Groups_Scripts>().money + " <color=orange>RUB</color>";
        t_label_point.text = (Loader.msc.upPoint + " <color=orange>" + Loader.lngc.EventsText[142] + "</color>").ToUpper();
    }


    /// <summary>
    /// The current level is the first index whose bonus equals Loader.msc.up_capturing. With
    /// bonus_fo_level {0,5,10,15} and a stored 10, NowLevel becomes 2 and the title shows level 3,
    /// the level a purchase would reach. If no entry matches, NowLevel keeps its previous value.
    /// </summary>
    void load_up_Capturing()
    {
        int money = Loader.msc.up_capturing;

        for (int i = 0; i < up_perk_capturing.bonus_fo_level.Length; i++)
        {
            if (up_perk_capturing.bonus_fo_level[i] == money)
            {
                up_perk_capturing.NowLevel = i;
                break;
            }
        }

        // The slider runs from 0 to MaxLevel and shows the current level as filled steps.
        up_perk_capturing.slr_value.maxValue = up_perk_capturing.MaxLevel;
        up_perk_capturing.slr_value.value = up_perk_capturing.NowLevel;
        up_perk_capturing.slr_value.gameObject.SetActive(true);
        int NewLevel = up_perk_capturing.NowLevel + 1;
        // The title (text 347) is wrapped in white size-9 rich text, followed by text 134 and the
        // next level number, then the description (text 348) on a new line.
        up_perk_capturing.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[347] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[348];
        up_perk_capturing.t_label_tx.text = up_perk_capturing.t_label_tx.text.ToUpper();
        // While NowLevel is below MaxLevel the button reads text 98 and works. At MaxLevel it
        // reads text 99 and is disabled, which keeps uPerc from stepping past the table.
        if (up_perk_capturing.NowLevel < up_perk_capturing.MaxLevel)
        {
            up_perk_capturing.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_perk_capturing.btn_up.interactable = true;
        }
        else
        {
            up_perk_capturing.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_perk_capturing.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Only fills and opens the confirmation panel; nothing is paid until press_up_money or
    /// press_up_point runs. The panel title reuses the row's already upper-cased label.
    /// </summary>
    public void press_up_capturing()
    {
        NowPerc = up_perk_capturing;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Same lookup and layout as load_up_Capturing, for Loader.msc.up_sale_percent, with texts 349
    /// and 350.
    /// </summary>
    void load_up_sale_prices()
    {
        int money = Loader.msc.up_sale_percent;

        for (int i = 0; i < up_sale_prices_perc.bonus_fo_level.Length; i++)
        {
            if (up_sale_prices_perc.bonus_fo_level[i] == money)
            {
                up_sale_prices_perc.NowLevel = i;
                break;
            }
        }

        up_sale_prices_perc.slr_value.maxValue = up_sale_prices_perc.MaxLevel;
        up_sale_prices_perc.slr_value.value = up_sale_prices_perc.NowLevel;
        up_sale_prices_perc.slr_value.gameObject.SetActive(true);
        int NewLevel = up_sale_prices_perc.NowLevel + 1;
        up_sale_prices_perc.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[349] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[350];
        up_sale_prices_perc.t_label_tx.text = up_sale_prices_perc.t_label_tx.text.ToUpper();
        if (up_sale_prices_perc.NowLevel < up_sale_prices_perc.MaxLevel)
        {
            up_sale_prices_perc.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_sale_prices_perc.btn_up.interactable = true;
        }
        else
        {
            up_sale_prices_perc.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_sale_prices_perc.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Selects the sale price row for the confirmation panel, as press_up_capturing does.
    /// </summary>
    public void press_up_sale_prices()
    {
        NowPerc = up_sale_prices_perc;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Same lookup and layout as load_up_Capturing, for Loader.msc.up_art_price, with texts 351 and
    /// 352.
    /// </summary>
    void load_up_art_stalking()
    {
        int money = Loader.msc.up_art_price;

        for (int i = 0; i < up_art_stalk.bonus_fo_level.Length; i++)
        {
            if (up_art_stalk.bonus_fo_level[i] == money)
            {
                up_art_stalk.NowLevel = i;
                break;
            }
        }

        up_art_stalk.slr_value.maxValue = up_art_stalk.MaxLevel;
        up_art_stalk.slr_value.value = up_art_stalk.NowLevel;
        up_art_stalk.slr_value.gameObject.SetActive(true);
        int NewLevel = up_art_stalk.NowLevel + 1;
        up_art_stalk.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[351] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[352];
        up_art_stalk.t_label_tx.text = up_art_stalk.t_label_tx.text.ToUpper();
        if (up_art_stalk.NowLevel < up_art_stalk.MaxLevel)
        {
            up_art_stalk.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_art_stalk.btn_up.interactable = true;
        }
        else
        {
            up_art_stalk.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_art_stalk.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Selects the art stalking row for the confirmation panel.
    /// </summary>
    public void press_up_art_stalking()
    {
        NowPerc = up_art_stalk;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Same lookup and layout as load_up_Capturing, for Loader.msc.up_loot_chance, with texts 353
    /// and 354.
    /// </summary>
    void load_up_lootchenge()
    {
        int money = Loader.msc.up_loot_chance;

        for (int i = 0; i < up_lootchence.bonus_fo_level.Length; i++)
        {
            if (up_lootchence.bonus_fo_level[i] == money)
            {
                up_lootchence.NowLevel = i;
                break;
            }
        }

        up_lootchence.slr_value.maxValue = up_lootchence.MaxLevel;
        up_lootchence.slr_value.value = up_lootchence.NowLevel;
        up_lootchence.slr_value.gameObject.SetActive(true);
        int NewLevel = up_lootchence.NowLevel + 1;
        up_lootchence.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[353] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[354];
        up_lootchence.t_label_tx.text = up_lootchence.t_label_tx.text.ToUpper();
        if (up_lootchence.NowLevel < up_lootchence.MaxLevel)
        {
            up_lootchence.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_lootchence.btn_up.interactable = true;
        }
        else
        {
            up_lootchence.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_lootchence.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Selects the loot chance row for the confirmation panel.
    /// </summary>
    public void press_up_lootchenge()
    {
        NowPerc = up_lootchence;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Same lookup and layout as load_up_Capturing, for Loader.msc.up_defence_tactic, with texts
    /// 355 and 356.
    /// </summary>
    void load_up_defence_tactic()
    {
        int money = Loader.msc.up_defence_tactic;

        for (int i = 0; i < up_deftactic.bonus_fo_level.Length; i++)
        {
            if (up_deftactic.bonus_fo_level[i] == money)
            {
                up_deftactic.NowLevel = i;
                break;
            }
        }

        up_deftactic.slr_value.maxValue = up_deftactic.MaxLevel;
        up_deftactic.slr_value.value = up_deftactic.NowLevel;
        up_deftactic.slr_value.gameObject.SetActive(true);
        int NewLevel = up_deftactic.NowLevel + 1;
        up_deftactic.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[355] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[356];
        up_deftactic.t_label_tx.text = up_deftactic.t_label_tx.text.ToUpper();
        if (up_deftactic.NowLevel < up_deftactic.MaxLevel)
        {
            up_deftactic.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_deftactic.btn_up.interactable = true;
        }
        else
        {
            up_deftactic.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_deftactic.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Selects the defence tactic row for the confirmation panel.
    /// </summary>
    public void press_up_defence_tactic()
    {
        NowPerc = up_deftactic;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Same lookup and layout as load_up_Capturing, for Loader.msc.up_attacking, with texts 357 and
    /// 358.
    /// </summary>
    void load_up_assault_tactic()
    {
        int money = Loader.msc.up_attacking;

        for (int i = 0; i < up_assaulttactic.bonus_fo_level.Length; i++)
        {
            if (up_assaulttactic.bonus_fo_level[i] == money)
            {
                up_assaulttactic.NowLevel = i;
                break;
            }
        }

        up_assaulttactic.slr_value.maxValue = up_assaulttactic.MaxLevel;
        up_assaulttactic.slr_value.value = up_assaulttactic.NowLevel;
        up_assaulttactic.slr_value.gameObject.SetActive(true);
        int NewLevel = up_assaulttactic.NowLevel + 1;
        up_assaulttactic.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[357] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[358];
        up_assaulttactic.t_label_tx.text = up_assaulttactic.t_label_tx.text.ToUpper();
        if (up_assaulttactic.NowLevel < up_assaulttactic.MaxLevel)
        {
            up_assaulttactic.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_assaulttactic.btn_up.interactable = true;
        }
        else
        {
            up_assaulttactic.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_assaulttactic.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Selects the assault tactic row for the confirmation panel.
    /// </summary>
    public void press_up_assault_tactic()
    {
        NowPerc = up_assaulttactic;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Same lookup and layout as load_up_Capturing, for Loader.msc.up_arhunt, with texts 359 and
    /// 360.
    /// </summary>
    void load_up_arthunting()
    {
        int money = Loader.msc.up_arhunt;

        for (int i = 0; i < up_arthunter.bonus_fo_level.Length; i++)
        {
            if (up_arthunter.bonus_fo_level[i] == money)
            {
                up_arthunter.NowLevel = i;
                break;
            }
        }

        up_arthunter.slr_value.maxValue = up_arthunter.MaxLevel;
        up_arthunter.slr_value.value = up_arthunter.NowLevel;
        up_arthunter.slr_value.gameObject.SetActive(true);
        int NewLevel = up_arthunter.NowLevel + 1;
        up_arthunter.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[359] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[360];
        up_arthunter.t_label_tx.text = up_arthunter.t_label_tx.text.ToUpper();
        if (up_arthunter.NowLevel < up_arthunter.MaxLevel)
        {
            up_arthunter.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_arthunter.btn_up.interactable = true;
        }
        else
        {
            up_arthunter.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_arthunter.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Selects the art hunter row for the confirmation panel.
    /// </summary>
    public void press_up_arthunting()
    {
        NowPerc = up_arthunter;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Same lookup and layout as load_up_Capturing, for Loader.msc.up_muthunt, with texts 361 and
    /// 362.
    /// </summary>
    void load_up_mutant_hunter()
    {
        int money = Loader.msc.up_muthunt;

        for (int i = 0; i < up_muthunter.bonus_fo_level.Length; i++)
        {
            if (up_muthunter.bonus_fo_level[i] == money)
            {
                up_muthunter.NowLevel = i;
                break;
            }
        }

        up_muthunter.slr_value.maxValue = up_muthunter.MaxLevel;
        up_muthunter.slr_value.value = up_muthunter.NowLevel;
        up_muthunter.slr_value.gameObject.SetActive(true);
        int NewLevel = up_muthunter.NowLevel + 1;
        up_muthunter.t_label_tx.text = "<size=9><color=white>" + Loader.lngc.EventsText[361] + "</color></size> (" + Loader.lngc.EventsText[134] + " " + NewLevel + ")\n" + Loader.lngc.EventsText[362];
        up_muthunter.t_label_tx.text = up_muthunter.t_label_tx.text.ToUpper();
        if (up_muthunter.NowLevel < up_muthunter.MaxLevel)
        {
            up_muthunter.t_lb_up_btn.text = Loader.lngc.EventsText[98].ToUpper();
            up_muthunter.btn_up.interactable = true;
        }
        else
        {
            up_muthunter.t_lb_up_btn.text = Loader.lngc.EventsText[99].ToUpper();
            up_muthunter.btn_up.interactable = false;
        }
    }

    /// <summary>
    /// Selects the mutant hunter row for the confirmation panel.
    /// </summary>
    public void press_up_mutant_hunter()
    {
        NowPerc = up_muthunter;

        t_lb_panel_up.text = (Loader.lngc.EventsText[98] + " " + NowPerc.t_label_tx.text).ToUpper();
        t_lb_money.text = NowPerc.price_money + " RUB";
        t_lb_point.text = (NowPerc.price_point + " " + Loader.lngc.EventsText[142]).ToUpper();
        Panel_up.SetActive(true);
    }

    /// <summary>
    /// Applies a paid upgrade to the row in NowPerc, dispatching on idperc rather than on which
    /// field NowPerc refers to.
    /// </summary>
    void uPerc()
    {
        switch (NowPerc.idperc)
        {
            case 0:
                up_perk_capturing.NowLevel++;
                // The bonus at the new level becomes the stored value. The loader then finds the
                // level again from that value, so if the table repeats a value, the row shows the
                // earlier index.
                Loader.msc.up_capturing = up_perk_capturing.bonus_fo_level[up_perk_capturing.NowLevel];
                load_up_Capturing();
                break;
            case 1:
                up_sale_prices_perc.NowLevel++;
                Loader.msc.up_sale_percent = up_sale_prices_perc.bonus_fo_level[up_sale_prices_perc.NowLevel];
                load_up_sale_prices();
                break;
            case 2:
                up_art_stalk.NowLevel++;
                Loader.msc.up_art_price = up_art_stalk.bonus_fo_level[up_art_stalk.NowLevel];
                load_up_art_stalking();
                break;
            case 3:
                up_lootchence.NowLevel++;
                Loader.msc.up_loot_chance = up_lootchence.bonus_fo_level[up_lootchence.NowLevel];
                load_up_lootchenge();
                break;
            case 4:
                up_deftactic.NowLevel++;
                Loader.msc.up_defence_tactic = up_deftactic.bonus_fo_level[up_deftactic.NowLevel];
                load_up_defence_tactic();
                break;
            case 5:
                up_assaulttactic.NowLevel++;
                Loader.msc.up_attacking = up_assaulttactic.bonus_fo_level[up_assaulttactic.NowLevel];
                load_up_assault_tactic();
                break;
            case 6:
                up_arthunter.NowLevel++;
                Loader.msc.up_arhunt = up_arthunter.bonus_fo_level[up_arthunter.NowLevel];
                load_up_arthunting();
                break;
            case 7:
                up_muthunter.NowLevel++;
                Loader.msc.up_muthunt = up_muthunter.bonus_fo_level[up_muthunter.NowLevel];
                load_up_mutant_hunter();
                break;
        }

        // Money or points have just been spent, so the totals are redrawn before the selection is
        // cleared.
        LoadResources();
        NowPerc = null;
    }

    public void press_up_money()
    {
        // The check uses >=, so a price equal to the balance is accepted and leaves exactly 0.
        if (Loader.msc.MGC.GetComponent<Groups_Scripts>().money >= NowPerc.price_money)
        {
            Loader.msc.MGC.GetComponent<Groups_Scripts>().money = Loader.msc.MGC.GetComponent<Groups_Scripts>().money - NowPerc.price_money;
            uPerc();
        }
        else
        {
            // On failure nothing is deducted and NowPerc stays selected; the message uses texts 9
            // and 32.
            Loader.msc.show_panel_message(Loader.lngc.EventsText[9], Loader.lngc.EventsText[32], true, false);
        }

        // The confirmation panel closes whether or not the purchase went through.
        Panel_up.SetActive(false);
    }

    public void press_up_point()
    {
        // Same flow as press_up_money, but the cost is taken from the shared upgrade points in
        // Loader.msc.
        if (Loader.msc.upPoint >= NowPerc.price_point)
        {
            Loader.msc.upPoint = Loader.msc.upPoint - NowPerc.price_point;
            uPerc();
        }
        else
        {
            // On failure nothing is deducted; texts 9 and 33 are shown, with false as the third
            // argument where the money path passes true.
            Loader.msc.show_panel_message(Loader.lngc.EventsText[9], Loader.lngc.EventsText[33], false, false);
        }

        Panel_up.SetActive(false);
    }

    public void Press_closePanl()
    {
        // Sets Time.timeScale from Loader.lngc.TimScale before the screen's object is destroyed.
        Time.timeScale = Loader.lngc.TimScale;
        Destroy(this.gameObject);
    }
    
}
