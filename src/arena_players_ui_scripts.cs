/*
 * Drives the local player's arena HUD: health bar and heal button, camera jumps to other players,
 * attack and target control, the emission warning texts, trade/secret/artifact panels, chat, and
 * death markers for the other players. Almost every method reads the shared game object through
 * arena_go.argo and the local warrior cached in Player, so Start must run before any button
 * handler. Attack, target and chat actions are mirrored to the network through
 * arena_listener.send_message. The target cycle keeps its position in id_now_target between calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class arena_players_ui_scripts : MonoBehaviour
{
    public Text t_my_name;
    public Text t_countmes;
    public Text t_placeholder;
    public Text t_text_chat;
    public Text t_label_mute_chat;
    public Text t_blow_mis_label;
    public Text t_blow_mes_timer;

    /// <summary>
    /// Unread chat messages received while the chat panel was closed; reset by press_chat.
    /// </summary>
    private int count_mess;

    /// <summary>
    /// Slots for the other players, filled in Start in player order skipping the local player, so
    /// it needs at least Players.Length - 1 entries.
    /// </summary>
    public playerdata[] other_data_player;
    public GameObject go_my_pl_data;
    public GameObject prefab_secretpanel;
    public GameObject pref_heal;
    public GameObject btn_health_use;
    public GameObject chatpanel;
    public GameObject btn_trade;
    public GameObject prefab_trade_panel;
    /// <summary>
    /// Object the player is currently near; its tag picks the panel press_trade opens, and
    /// press_art_finding also hands it to the search panel.
    /// </summary>
    public GameObject nowtrader;
    public GameObject blow_message;
    public GameObject mis_checker;
    public GameObject newmes;
    public GameObject pref_artfind;
    public GameObject pref_pause;
    public Toggle tgl_mute;
    public InputField if_chat;
    public Image ic_my_pl;
    public AudioClip mes_new;
    public AudioClip clip_mistip;
    public Slider hp_slider;

    private bool Mute;
    /// <summary>
    /// 999 is past any player index, so the first change_target wraps to index 0 and starts the
    /// search there.
    /// </summary>
    private int id_now_target = 999;
    private GameObject Player;

    [System.Serializable]
    public class playerdata
    {
        public int idplayerid;
        public Image icon_player;
        public GameObject death_object;
        public GameObject Player_object;
        public GameObject WarriorObjct;
    }

    /// <summary>
    /// idenemy is a slot index in other_data_player, not a player id; the slot's idplayerid maps it
    /// to arena_go.argo.Players. Clearing look_target freezes the camera on that actor's current
    /// position instead of following it.
    /// </summary>
    public void pdn(int idenemy = 0)
    {
        if (arena_go.argo.Players[other_data_player[idenemy].idplayerid].actor.gameObject)
        {
            Camera.main.GetComponent<Camera2DFollow>().look_target = null;
            Camera.main.GetComponent<Camera2DFollow>().look_position = arena_go.argo.Players[other_data_player[idenemy].idplayerid].actor.transform.position;
        }
    }

    /// <summary>
    /// Gives the camera back to the local player by setting it as the follow target again.
    /// </summary>
    public void pup()
    {
        if (Player)
        {
            Camera.main.GetComponent<Camera2DFollow>().look_target = Player.transform;
            Camera.main.GetComponent<Camera2DFollow>().look_position = Player.transform.position;
        }
    }

    /// <summary>
    /// Uses the first "Equip" item with Id 0 to 2 as a medkit and scales the heal by its Id: Id 0
    /// gives 150, Id 1 gives 300, Id 2 gives 450.
    /// </summary>
    public void press_heal()
    {
        int power = 150;

        for (int i = 0; i < Player.GetComponent<mp_warrior_scripts>().Inventory.Length; i++)
        {
            if (Player.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem == "Equip" & Player.GetComponent<mp_warrior_scripts>().Inventory[i].Id <= 2)
            {
                power *= Player.GetComponent<mp_warrior_scripts>().Inventory[i].Id + 1;
                Player.GetComponent<mp_warrior_scripts>().Inventory[i].CountItems--;

                // A stack that reaches zero is marked empty by clearing its tag, which is how the
                // other inventory checks tell an empty slot.
                if (Player.GetComponent<mp_warrior_scripts>().Inventory[i].CountItems <= 0)
                {
                    Player.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem = string.Empty;
                }
                // Only one item is used per press.
                break;
            }
        }

        create_heal(power);
    }

    /// <summary>
    /// Destroys the previous heal object first, so at most one exists and a new press replaces a
    /// running heal.
    /// </summary>
    public void create_heal(int hpadded = 0)
    {
        if (arena_go.argo.now_healer)
        {
            Destroy(arena_go.argo.now_healer);
        }

        GameObject heal = Instantiate(pref_heal) as GameObject;
        heal.GetComponentInParent<arena_healpfb_scripts>().health_added = hpadded;
        // Because the canvas is set as parent after instantiation, the scale and anchored position
        // are then reset to place it at the canvas centre at natural size.
        heal.transform.SetParent(arena_go.argo.m_ui_canvas);
        heal.transform.localScale = new Vector3(1, 1, 1);
        heal.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        arena_go.argo.now_healer = heal;
        arena_go.argo.asource.PlayOneShot(arena_go.argo.heal_sound, arena_go.argo.vol_ambient);
    }

    /// <summary>
    /// The heal button is shown only when a medkit (an "Equip" item with Id 2 or lower) exists and
    /// health is under 500; tst is 0 or 1 because of the break.
    /// </summary>
    private void refresh_medits()
    {
        int tst = 0;

        for (int i = 0; i < Player.GetComponent<mp_warrior_scripts>().Inventory.Length; i++)
        {
            if (Player.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem == "Equip" & Player.GetComponent<mp_warrior_scripts>().Inventory[i].Id <= 2)
            {
                tst++;
                break;
            }
        }

        if (tst > 0 & Player.GetComponent<mp_warrior_scripts>().health < 500)
        {
            btn_health_use.SetActive(true);
        }
        else
        {
            btn_health_use.SetActive(false);
        }
    }

    /// <summary>
    /// Warns that an emission is coming: activates the banner, sets its label and plays both the
    /// blow sound and the tip sound.
    /// </summary>
    public void blow_comming()
    {
        arena_go.argo.asource.PlayOneShot(arena_go.argo.blow_two, 0.3f);
        blow_message.SetActive(true);
        t_blow_mis_label.text = arena_go.argo.event_strings[38].ToUpper();
        arena_go.argo.asource.PlayOneShot(clip_mistip, arena_go.argo.vol_mus);
        arena_go.argo.show_fast_message(arena_go.argo.event_strings[54]);
    }
    /// <summary>
    /// on_yanow and out_yanow switch the banner label between two event strings and show or hide
    /// mis_checker.
    /// </summary>
    public void on_yanow()
    {
        t_blow_mis_label.text = arena_go.argo.event_strings[41].ToUpper();
        mis_checker.SetActive(true);
        arena_go.argo.asource.PlayOneShot(clip_mistip, arena_go.argo.vol_mus);
    }

    public void out_yanow()
    {
        t_blow_mis_label.text = arena_go.argo.event_strings[38].ToUpper();
        mis_checker.SetActive(false);
        arena_go.argo.asource.PlayOneShot(clip_mistip, arena_go.argo.vol_mus);
    }
    /// <summary>
    /// Builds the countdown from two event strings around mm_toblow, then upper-cases the whole
    /// line.
    /// </summary>
    public void up_timeto_blow()
    {
        t_blow_mes_timer.text = arena_go.argo.event_strings[39] + " " + arena_go.argo.mm_toblow + " " + arena_go.argo.event_strings[40] + "";
        t_blow_mes_timer.text = t_blow_mes_timer.text.ToUpper();
    }

    /// <summary>
    /// Does nothing when no object is nearby. A "secret" object is passed to its panel so the panel
    /// can list and empty that object's items.
    /// </summary>
    public void press_trade()
    {
        if (nowtrader)
        {
            arena_go.argo.asource.PlayOneShot(arena_go.argo.clip_openinvent);

            if (nowtrader.tag == "trader")
            {
                Instantiate(prefab_trade_panel);
            }

            if (nowtrader.tag == "secret")
            {
                GameObject secretpanel = Instantiate(prefab_secretpanel) as GameObject;
                secretpanel.GetComponent<arena_secret_getpanel_scripts>().secretnow = nowtrader;
            }
        }
    }

    /// <summary>
    /// The warrior's nowartfinding holds the open search panel, so a second press is ignored while
    /// one exists.
    /// </summary>
    public void press_art_finding()
    {
        if (!Player.GetComponent<mp_warrior_scripts>().nowartfinding)
        {
            GameObject findpanel = Instantiate(pref_artfind) as GameObject;
            findpanel.transform.SetParent(Player.transform);
            findpanel.transform.localScale = new Vector3(1, 1, 1);
            findpanel.transform.position = new Vector3(0, 0, 0);
            findpanel.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
            findpanel.GetComponent<arena_artfindindpref_scripts>().anomal = nowtrader;
            findpanel.gameObject.SetActive(true);
            Player.GetComponent<mp_warrior_scripts>().nowartfinding = findpanel;
            arena_go.argo.show_fast_message(arena_go.argo.event_strings[56]);
        }
    }

    /// <summary>
    /// Opens a new inventory window on each press.
    /// </summary>
    public void press_inventory()
    {
        GameObject invent = Instantiate(arena_go.argo.prefab_invent);
        arena_go.argo.asource.PlayOneShot(arena_go.argo.clip_openinvent);
    }

    /// <summary>
    /// With no target yet, the press only picks one through change_target and does not start
    /// attacking.
    /// </summary>
    public void press_attack_start()
    {
        if (Player.GetComponent<mp_warrior_scripts>().attack_target)
        {
            Player.GetComponent<mp_warrior_scripts>().attack = true;
            arena_go.argo.voice_attack(arena_go.argo.Players[arena_go.argo.my_player_id].id_voice);
            // Sent twice, with false and then true as the second argument, like the stop message.
            arena_listener.send_message("wastr&" + arena_go.argo.my_player_id, false);
            arena_listener.send_message("wastr&" + arena_go.argo.my_player_id, true);
            Player.GetComponent<mp_warrior_scripts>().send_my_position();
        }
        else
        {
            change_target();
        }
    }

    public void refresh_health_my()
    {
        hp_slider.value = Player.GetComponent<mp_warrior_scripts>().health;
        refresh_medits();
    }

    public void press_pause()
    {
        Instantiate(pref_pause);
    }

    /// <summary>
    /// Mirror of press_attack_start: clears the attack flag, sends "wastp" and then the player's
    /// position.
    /// </summary>
    public void press_attack_stop()
    {
        Player.GetComponent<mp_warrior_scripts>().attack = false;
        arena_listener.send_message("wastp&" + arena_go.argo.my_player_id, false);
        arena_listener.send_message("wastp&" + arena_go.argo.my_player_id, true);
        Player.GetComponent<mp_warrior_scripts>().send_my_position();
    }

    /// <summary>
    /// Walks at most 10 player indices forward from the current target, wrapping at the end of
    /// Players, and takes the first one with an actor that is not in the local squad and is not the
    /// current target. With 4 players and current target 2: index 2 is skipped, 3 is checked, then
    /// the walk wraps to 0 and 1.
    /// </summary>
    public void change_target()
    {
        Transform tmp = null;
        int now_target = id_now_target;
        // The targeter animation plays on every call, even when no new target is found.
        arena_go.argo.m_shooter_targeter.GetComponent<Animator>().SetTrigger("reply");

        for (int i = 0; i < 10; i++)
        {
            if (now_target >= arena_go.argo.Players.Length)
            {
                now_target = 0;
            }

            if (arena_go.argo.Players[now_target].actor)
            {
                if ((!arena_go.argo.Players[now_target].actor.MySquade) & (now_target != id_now_target))
                {
                    id_now_target = now_target;
                    tmp = arena_go.argo.Players[now_target].actor.transform;
                    set_new_target(tmp);
                    arena_go.argo.asource.PlayOneShot(arena_go.argo.clip_targetchange);
                    break;
                }
            }
            now_target++;
        }
    }

    /// <summary>
    /// Uses id_now_target, not trgatk, to parent the targeter marker, so callers must set
    /// id_now_target before calling.
    /// </summary>
    public void set_new_target(Transform trgatk)
    {
        arena_go.argo.Players[arena_go.argo.my_player_id].actor.attack_target = trgatk;
        arena_go.argo.m_shooter_targeter.transform.SetParent(arena_go.argo.Players[id_now_target].actor.transform);
        arena_go.argo.m_shooter_targeter.transform.localScale = new Vector3(1, 1, 1);
        arena_go.argo.m_shooter_targeter.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        // Tells other clients which player index the local player now targets.
        arena_listener.send_message("chgtrg&" + arena_go.argo.my_player_id + "&" + id_now_target, true);
    }

    /// <summary>
    /// Updates only the in-memory flag; Start reads the saved "mutechat" preference but this method
    /// does not write it.
    /// </summary>
    public void mute_change()
    {
        Mute = tgl_mute.isOn ? true : false;
    }

    void Start()
    {
        // Caches the local warrior that the other handlers rely on.
        Player = arena_go.argo.Players[arena_go.argo.my_player_id].actor.gameObject;

        ic_my_pl.sprite = arena_go.argo.Players[arena_go.argo.my_player_id].icon_player;
        t_my_name.text = arena_go.argo.Players[arena_go.argo.my_player_id].name_stalker;
        go_my_pl_data.SetActive(true);
        int other_num = 0;

        // Fills the slots in order skipping the local player: with 4 players and local id 1, slots
        // 0, 1 and 2 get players 0, 2 and 3.
        for (int i = 0; i < arena_go.argo.Players.Length; i++)
        {
            if (i != arena_go.argo.my_player_id)
            {
                other_data_player[other_num].idplayerid = i;
                other_data_player[other_num].icon_player.sprite = arena_go.argo.Players[i].icon_player;
                other_data_player[other_num].Player_object.SetActive(true);

                other_num++;
            }
        }

        t_label_mute_chat.text = arena_go.argo.event_strings[51].ToUpper();
        t_placeholder.text = arena_go.argo.event_strings[52].ToUpper();

        if (PlayerPrefs.GetInt("mutechat") == 1)
        {
            Mute = true;
            tgl_mute.isOn = true;
        }

        hp_slider.gameObject.SetActive(true);
        refresh_health_my();
        // Resets time scale so the arena runs at normal speed on entry.
        Time.timeScale = 1;
        refresh_data();
    }

    /// <summary>
    /// Empty input is ignored. The sender adds the line to its own chat directly, because the sound
    /// and unread count in added_message_to_chat apply only to other players' messages.
    /// </summary>
    public void press_send_message()
    {
        if (if_chat.text != string.Empty)
        {
            arena_listener.send_message("chat&" + arena_go.argo.my_player_id.ToString() + "&" + if_chat.text, true);
            added_message_to_chat(arena_go.argo.my_player_id, if_chat.text);
            if_chat.text = string.Empty;
        }
    }

    public void added_message_to_chat(int player_id, string message = "")
    {
        // Each message adds rich-text colour tags around the character and player names, and the
        // text height grows by 25 per message so the scroll area fits.
        t_text_chat.text += "\n" + "<color=orange>" + arena_go.argo.Players[player_id].name_stalker + "</color> <color=grey>(" + arena_go.argo.Players[player_id].name_player + "):</color> " + message + "\n";
        t_text_chat.GetComponent<RectTransform>().sizeDelta = new Vector2(t_text_chat.GetComponent<RectTransform>().sizeDelta.x, t_text_chat.GetComponent<RectTransform>().sizeDelta.y + 25);

        if ((!Mute) & player_id != arena_go.argo.my_player_id)
        {
            arena_go.argo.asource.PlayOneShot(mes_new);

            // The unread count goes up only while the chat panel is closed.
            if (!chatpanel.activeSelf)
            {
                newmes.SetActive(true);
                count_mess++;
                t_countmes.text = string.Empty + count_mess;
            }
        }
    }

    /// <summary>
    /// Opening chat hides the new-message badge and clears the unread count.
    /// </summary>
    public void press_chat()
    {
        newmes.SetActive(false);
        chatpanel.SetActive(true);
        count_mess = 0;
        t_countmes.text = string.Empty;
    }

    /// <summary>
    /// For each player index, finds the slot showing that player and shows or hides its death
    /// marker from the player's lose flag.
    /// </summary>
    public void refresh_data()
    {
        for (int i2 = 0; i2 < arena_go.argo.Players.Length; i2++)
        {
            for (int i = 0; i < other_data_player.Length; i++)
            {
                if (other_data_player[i].idplayerid == i2)
                {
                    if (!arena_go.argo.Players[i2].lose)
                    {
                        other_data_player[i].death_object.SetActive(false);
                    }
                    else
                    {
                        other_data_player[i].death_object.SetActive(true);
                    }
                }
            }
        }
    }
}
