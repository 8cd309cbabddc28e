/*
 * Runs one client's side of a multiplayer arena match played in a Google Play Games real-time
 * room. Awake pauses time, loads the language lines, maps each room participant to a player slot
 * and broadcasts this player's name, icon and rating through arena_listener. player_connected
 * fills a slot as each announcement arrives, and once four slots are connected the waiting room is
 * told to finish. game_enable then unpauses the game, hands camera and joystick to the local
 * warrior and stocks the hidden bunkers with random loot. Update counts game minutes down to the
 * blowout, and the end-game checks lead to a single GameOver that shows the result panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class arena_go : MonoBehaviour
{

    /// <summary>
    /// Game minutes left before the blowout. Update lowers it by one each game minute, and
    /// check_to_blow warns at 40 and starts the blowout at 0.
    /// </summary>
    public int mm_toblow = 150;
    public AudioClip[] back_music;
    public AudioClip[] ac_whine;
    public AudioClip heal_sound;
    public AudioClip blow_one;
    public AudioClip blow_two;
    public AudioClip blow_three;
    public AudioClip clip_fastmes;
    public AudioClip clip_click;
    public AudioClip clip_targetchange;
    public AudioClip click_equip_change;
    public AudioClip clip_detectorstart;
    public AudioClip clip_openinvent;

    public float vol_fight = 0.4f;
    public float vol_mus = 0.4f;
    public float vol_replic = 0.4f;
    public float vol_ambient = 0.4f;
    /// <summary>
    /// Real seconds (scaled by Time.timeScale) that make up one game minute. At the default 5, the
    /// 150 minutes of mm_toblow last 750 seconds.
    /// </summary>
    public float TimGameMin = 5f;

    public int Money;
    public int Expirence;
    public int LevelPlayer;

    public Color cl_green;
    public Color cl_yellow;
    public TextAsset[] arena_event_lang;
    public GameObject[] PlayerWarriors;
    public Transform m_shooter_targeter;
    public Transform m_ui_canvas;
    public Transform m_ui_canvas_messages;
    /// <summary>
    /// Player slots whose size is set in the inspector. Slot i belongs to participant i of
    /// All_Palyer and to warrior object PlayerWarriors[i].
    /// </summary>
    public Player[] Players;
    /// <summary>
    /// Connected participants as returned by the real-time room. Their order decides which slot
    /// each participant gets.
    /// </summary>
    public List<Participant> All_Palyer;


    public int my_player_id = 0;
    public int mm =0; //minute of the game
    /// <summary>
    /// Set when this client is the first entry in the participant list.
    /// </summary>
    public bool server;
    public bool blow;
    public bool gameover;
    //--- prefabs ---------------
    public GameObject pref_learn;
    public GameObject pref_mes_i_leave;
    public GameObject prefab_small_message;
    public GameObject safezoneobj;
    public GameObject now_artfinder;
    public GameObject now_healer;
    public GameObject prefab_all_loaded;
    public GameObject prefab_panel_message;
    public GameObject blow_preab;
    public GameObject prefab_arena_gameover;
    public GameObject prefab_invent;
    public GameObject pref_voice;
    public GameObject Joystick;
    public GameObject pref_icons_players;
    public GameObject Prefab_LoadScene;
    public GameObject prefab_items;
    public GameObject ui_player_interface;
    public GameObject prefab_waithng_room;
    public GameObject prefab_player_interface;
    /// <summary>
    /// Static handle to the single live arena_go, assigned in Awake so other scripts can call into
    /// it.
    /// </summary>
    public static arena_go argo = null;
    private GameObject wait_room;
    /// <summary>
    /// Most recently created fast message. New messages chain onto it instead of showing over it.
    /// </summary>
    private GameObject mesfastnow;
    [HideInInspector]
    public string[] event_strings;
    public AudioSource asource;
    /// <summary>
    /// Seconds gathered toward the next game minute. Reset to 0 each time a minute is counted.
    /// </summary>
    public float timeMinute;  // timer Steps to minute (every game tag)
    /// <summary>
    /// Time.time of the last attack or move voice line. The two voice kinds share this one
    /// throttle.
    /// </summary>
    private float lastvoice_say;
    private int my_mmr;
    private int my_icon_id;
    public Participant Self_Player;

    [System.Serializable]
    public class Player
    {
        public mp_warrior_scripts actor;
        public int id_group = 0;  //0 not incude / 1 add_ 1       2 add_2    3 add_3    (addx mens add group points)
        public int id_base = 0;  
        public int pl_mmr;
        public int id_killerme; //id for player who kill me
        public int killed_stalker=0;  //Width kill whom in group
        public int id_voice; //voice group

        public string name_player;
        public string name_stalker;
        public Sprite icon_player;
        public Sprite visual_player;
        public bool lose;
        public bool connected;
        public bool picked;
    }

    /// <summary>
    /// Ignores ids outside Players, so a bad id taken from a network message cannot index past the
    /// array.
    /// </summary>
    public void set_stk_name(int id_player, string name)
    {
        if (!valid_player_id(id_player))
            return;
        Players[id_player].name_stalker = name;
    }

    private bool valid_player_id(int id_player)
    {
        return id_player >= 0 && id_player < Players.Length;
    }



    void Awake()
    {
        // Scaled time is frozen until game_enable, so Time.deltaTime is 0 and the blowout timer
        // does not move while players wait in the lobby.
        Time.timeScale = 0.0f;
        argo = this;
        int langid = PlayerPrefs.GetInt("Lang_wgr");
        // Language id 0 is used when the preference was never saved, because PlayerPrefs.GetInt
        // returns 0 for a missing key. Splitting on '\n' makes each line one event_strings entry.
        event_strings = arena_event_lang[langid].text.Split('\n');
        wait_room = Instantiate(prefab_waithng_room);
        // Must run after event_strings and wait_room exist. player_connected may reach
        // chck_to_all_connected, which uses wait_room.
        loadplayer_data();
        asource.volume = vol_mus;
        bg_music_play();
    }

    void loadplayer_data()
    {
        All_Palyer = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
        Self_Player = PlayGamesPlatform.Instance.RealTime.GetSelf();
        my_mmr = PlayerPrefs.GetInt("mymmrt");
        my_icon_id = PlayerPrefs.GetInt("icmp");
        my_stalker_name = PlayerPrefs.GetString("mmnst");
        // Uses |= so a server flag already set in the inspector stays set. Otherwise the flag
        // follows the first participant in the list.
        server |= All_Palyer[0].ParticipantId == Self_Player.ParticipantId;
        // Each slot is replaced by a fresh Player, which clears any inspector data. The slot whose
        // participant id matches this client becomes my_player_id, and the same index is used for
        // All_Palyer and Players.
        for (int i = 0; i < Players.Length; i++)
        {
            Players[i] = new Player();
            if (All_Palyer[i].ParticipantId == Self_Player.ParticipantId)
            {
                my_player_id = i;
            }
        }
        // Fills this client's own slot from local preferences before sending the same values to
        // the others. The local player is therefore connected without waiting for its own message.
        set_stk_name(my_player_id, my_stalker_name);
        player_connected(my_player_id, my_icon_id, my_mmr);
        send_datas();
    }

    /// <summary>
    /// Registers a player from their icon choice and rating. It returns early when the slot,
    /// participant or warrior index is out of range, or when the icon index is outside the icon
    /// panel's array.
    /// </summary>
    public void player_connected(int id_player, int id_icon, int rate_player)
    {
        if (!valid_player_id(id_player) || id_player >= All_Palyer.Count || id_player >= PlayerWarriors.Length)
            return;
        if (id_icon < 0 || id_icon >= pref_icons_players.GetComponent<Panel_Select_Icons>().array_mp_npc.Length)
            return;
        // A repeated announcement for a connected slot changes nothing. The all-connected check
        // still runs after it.
        if (!Players[id_player].connected)
        {
            Players[id_player].connected = true;
            Players[id_player].name_player = All_Palyer[id_player].DisplayName;
            Players[id_player].icon_player = pref_icons_players.GetComponent<Panel_Select_Icons>().array_mp_npc[id_icon].Icon;
            Players[id_player].visual_player = pref_icons_players.GetComponent<Panel_Select_Icons>().array_mp_npc[id_icon].Visual;
            Players[id_player].id_voice = pref_icons_players.GetComponent<Panel_Select_Icons>().array_mp_npc[id_icon].id_voice;
            Players[id_player].pl_mmr = rate_player;
            // The slot's warrior is switched on and told its own slot index, so later lookups by
            // index and by actor agree.
            Players[id_player].actor = PlayerWarriors[id_player].GetComponent<mp_warrior_scripts>();
            PlayerWarriors[id_player].gameObject.SetActive(true);
            Players[id_player].actor.my_pl_id = id_player;
        }
        chck_to_all_connected();
    }


    /// <summary>
    /// Sends two text messages fields joined with '&amp;'. For example slot 2 with icon 5 and
    /// rating 1200 sends "rtg&amp;2&amp;5&amp;1200" after the name message "stn&amp;2&amp;" plus
    /// the stalker name.
    /// </summary>
    public void send_datas()
    {
        arena_listener.send_message("stn&" + my_player_id + "&" + my_stalker_name, true);
        arena_listener.send_message("rtg&" + my_player_id +"&"+ my_icon_id + "&" + my_mmr, true);
    }

    /// <summary>
    /// Counts connected slots and tells the waiting room it is loaded once at least four are
    /// connected. It may be called again after that point and will call loaded() again.
    /// </summary>
    void chck_to_all_connected()
    {
        int ColconectedPlayer = 0;
        for (int i = 0; i < Players.Length; i++)
        {
            if (Players[i].connected)
                ColconectedPlayer++;
        }

        if (ColconectedPlayer >= 4)
        {
            wait_room.GetComponent<arena_waith_room_panel_scripts>().loaded();
        }
    }

    /// <summary>
    /// Starts play: restores normal time, creates the player HUD (which the timer and end-game code
    /// use), points the camera and joystick at the local warrior and marks it as this client's
    /// squad in green.
    /// </summary>
    public void game_enable()
    {
        Time.timeScale = 1;
        Joystick.SetActive(true);
        ui_player_interface = Instantiate(prefab_player_interface);
        Camera.main.GetComponent<Camera2DFollow>().look_target = Players[my_player_id].actor.transform;
        Joystick.GetComponent<LeftJoystick>().player = PlayerWarriors[my_player_id].transform;
        PlayerWarriors[my_player_id].GetComponent<Image>().color = cl_green;
        PlayerWarriors[my_player_id].GetComponent<mp_warrior_scripts>().MySquade = true;
        // The tutorial prefab is shown only on the first match on this device. The key is written
        // before the tutorial appears.
        if (!PlayerPrefs.HasKey("arenalearn"))
        {
            PlayerPrefs.SetInt("arenalearn", 1);
            Instantiate(pref_learn);
        }

        // Overwrites the prices of equipment entries 11 to 14 on the item prefab every time a
        // match starts.
        argo.prefab_items.GetComponent<Items>().all_equip[11].Price = 5000;
        argo.prefab_items.GetComponent<Items>().all_equip[12].Price = 7500;
        argo.prefab_items.GetComponent<Items>().all_equip[13].Price = 15000;
        argo.prefab_items.GetComponent<Items>().all_equip[14].Price = 50000;

        //------------- secret bunkers ----------
        int[] math_set_id_armore = { 1, 2, 1, 2, 5, 6, 7, 8, 10, 10, 1, 2, 5, 1, 10, 14, 18, 19, 19, 24, 10, 2, 5, 33, 32, 33 };

        // Each bunker becomes visible with about 70% chance (Random.value above 0.3). It receives
        // a freshly built loot list whether or not it was made visible.
        for (int i = 0; i < Array_secrets.Length; i++)
        {
            if (Random.value > 0.3f)
                Array_secrets[i].SetActive(true);
            // The integer Random.Range excludes its upper bound, so this picks 0 to 4 and the
            // inner ranges work the same way. For example, Random.Range(0, 20) gives artifact ids
            // 0 to 19.
            switch (Random.Range(0, 5))
            {
                case 0 :  //'assult' struct
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems = new InventItem_Class[2];

                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].CountItems = 1;
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].TagItem = "Weapon";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].Id = Random.Range(1,2); //ak 

                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].CountItems = Random.Range(1, 2);
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].TagItem = "Art";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].Id = Random.Range(0, 20);
                    break;
                case 1: //' CQB Struct'
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems = new InventItem_Class[1];
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].CountItems = 1;
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].TagItem = "Armore";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].Id = math_set_id_armore[Random.Range(0, math_set_id_armore.Length)];
                    break;
                case 2: //'Consolidation Struct'
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems = new InventItem_Class[2];
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0] = new InventItem_Class();
                    // Count 1 to 3 of equipment id 0 or 1, plus one weapon with an id from 1 to 4.
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].CountItems = Random.Range(1, 4);
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].TagItem = "Equip";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].Id = Random.Range(0, 2);

                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].CountItems = 1;
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].TagItem = "Weapon";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].Id = Random.Range(1, 5);

                    break;
                case 3: //'Support Struct'
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems = new InventItem_Class[2];
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].CountItems = Random.Range(1, 4);
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].TagItem = "Equip";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].Id = Random.Range(0, 2);

                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].CountItems = 1;
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].TagItem = "Equip";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].Id = Random.Range(0, 14);
                    break;
                case 4: //'Pathfinder'
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems = new InventItem_Class[2];

                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].CountItems = 1;
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].TagItem = "Weapon";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].Id = Random.Range(1, 7);

                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].CountItems = 1;
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].TagItem = "Art";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[1].Id = Random.Range(0, 20);
                    break;
                case 5: //'Cleaner'
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems = new InventItem_Class[2];
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0] = new InventItem_Class();
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].CountItems = 1;
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].TagItem = "Art";
                    Array_secrets[i].GetComponent<Trader_Scripts>().ArrayItems[0].Id = Random.Range(1, 11);
                    break;
            }
        }
    }


    #region voice
    /// <summary>
    /// Plays a random attack line from the given voice group at most once every 5 seconds of scaled
    /// time. Any voice_move call also resets the wait, because both share lastvoice_say.
    /// </summary>
    public void voice_attack(int id_voice = 0)
    {
        if(lastvoice_say + 5 < Time.time)
        {
            lastvoice_say = Time.time;
            asource.PlayOneShot(pref_voice.GetComponent<VoicePref_Scripts>().ArrayGroup_voice[id_voice].Attack[Random.Range(0, 
                    pref_voice.GetComponent<VoicePref_Scripts>().ArrayGroup_voice[id_voice].Attack.Length)], vol_replic);
        }
    }

    /// <summary>
    /// Uses a longer 15-second gap, so move lines play less often than attack lines. It shares the
    /// same timestamp as attack lines.
    /// </summary>
    public void voice_move(int id_voice = 0)
    {
        if (lastvoice_say + 15 < Time.time)
        {
            lastvoice_say = Time.time;
            asource.PlayOneShot(pref_voice.GetComponent<VoicePref_Scripts>().ArrayGroup_voice[id_voice].Move[Random.Range(0,
                    pref_voice.GetComponent<VoicePref_Scripts>().ArrayGroup_voice[id_voice].Move.Length)], vol_replic);
        }
    }

    /// <summary>
    /// Plays without a throttle and leaves lastvoice_say unchanged, so a death line never delays or
    /// is delayed by attack or move lines.
    /// </summary>
    public void voice_death(int id_voice = 0)
    {
        asource.PlayOneShot(pref_voice.GetComponent<VoicePref_Scripts>().ArrayGroup_voice[id_voice].Death[Random.Range(0,
                pref_voice.GetComponent<VoicePref_Scripts>().ArrayGroup_voice[id_voice].Death.Length)], vol_replic);
    }
    #endregion 

   
    #region events_messages
    public void show_panel_message(string Message="")
    {
        GameObject Panel_mess = Instantiate(prefab_panel_message);
        Panel_mess.GetComponent<Message_Scripts>().r_Start_mm(event_strings[53], Message);
    }

    public void show_fast_message(string Mes = "")
    {
        // The message is placed under the messages canvas at 95 units above the anchor with unit
        // scale, so successive messages appear in the same place.
        GameObject fstm = Instantiate(prefab_small_message);

        fstm.transform.SetParent(m_ui_canvas_messages);
        fstm.transform.localScale = new Vector2(1.0f, 1.0f);
        fstm.transform.rotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
        fstm.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 95);
        // A destroyed GameObject compares as false in Unity. If the previous message is still
        // alive, the new one is stored as its NextMessage and is not activated here. Otherwise it
        // is shown at once.
        if (mesfastnow)
            mesfastnow.GetComponent<Message_Scripts>().NextMessage = fstm;
        else
            fstm.SetActive(true);
        // Becomes the tail of the chain, so the next call links after this one.
        mesfastnow = fstm;
        fstm.GetComponent<Message_Scripts>().t_message.text = "<color=orange>" + event_strings[53] +
            "</color>\n" + Mes;
        asource.PlayOneShot(clip_fastmes, vol_replic);

    }
    #endregion


    //--------------- Items ------------------------------
    #region items_game
    public string get_dscript_item(int id_item, string tag_item)
    {
        string  result = string.Empty;
        // Builds an upper-cased card for the item: name, a smaller-text block of stats, then the
        // price in RUB. A tag not listed here yields an empty string.
        switch (tag_item)
        {
            case "Weapon":
                // The first weapon stat is Damage divided by Speed and rounded down. For example,
                // Damage 30 and Speed 4 show 7.
                result = (string.Empty + prefab_items.GetComponent<Items>().all_weapon[id_item].Name + "\n\n<size=7>" +
                    event_strings[10] + " " + Mathf.Floor(prefab_items.GetComponent<Items>().all_weapon[id_item].Damage / prefab_items.GetComponent<Items>().all_weapon[id_item].Speed) + "\n" +
                    event_strings[11] + " " + prefab_items.GetComponent<Items>().all_weapon[id_item].SpeedClass + "\n" +
                    event_strings[12] + " " + prefab_items.GetComponent<Items>().all_weapon[id_item].Range + "\n" +
                    event_strings[16] + " " + prefab_items.GetComponent<Items>().all_weapon[id_item].Price + " RUB" + "</size>").ToUpper();
                break;
            case "Armore":
                result = (string.Empty + prefab_items.GetComponent<Items>().all_armore[id_item].Name + "\n\n<size=7>" +
                        event_strings[13] + " " + prefab_items.GetComponent<Items>().all_armore[id_item].Armore + " %\n" +
                        event_strings[14] + " " + prefab_items.GetComponent<Items>().all_armore[id_item].RadResist + " %\n" +
                        event_strings[15] + " " + prefab_items.GetComponent<Items>().all_armore[id_item].ArmoreMutant + " %\n" +
                        event_strings[16] + " " + prefab_items.GetComponent<Items>().all_armore[id_item].Price + " RUB" + "</size>").ToUpper();
                break;
            case "Equip":
                string description = event_strings[id_item + 17];
                result = (string.Empty + prefab_items.GetComponent<Items>().all_equip[id_item].Name + "\n\n<size=7>" + description + "\n" + event_strings[16] + " " + prefab_items.GetComponent<Items>().all_equip[id_item].Price + " RUB" + "</size>").ToUpper();
                break;
            case "Art":
                result = (string.Empty + prefab_items.GetComponent<Items>().all_artifact[id_item].Name + "\n\n<size=7>" + event_strings[16] + " " + prefab_items.GetComponent<Items>().all_artifact[id_item].Price + " RUB" + "</size>").ToUpper();
                break;
        }
        return result;
    }

    /// <summary>
    /// Adds one item to the local warrior's inventory. A slot with the same tag and id is stacked
    /// by one. Otherwise the first slot whose tag is empty receives the item with count 1.
    /// </summary>
    public void put_item_to_actor(int id_item, string tag_item)
    {
        bool put_new_item = true;
        int i = 0;
        int fward = -1;
        GameObject my_actor= Players[my_player_id].actor.gameObject;

        for (i = 0; i < my_actor.GetComponent<mp_warrior_scripts>().Inventory.Length; i++)
        {
            // The search continues past empty slots, so an existing stack later in the array is
            // found before an empty slot earlier in it is used.
            if ((my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem == tag_item) & (my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].Id == id_item))
            {
                my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].CountItems += 1;
                put_new_item = false;
                break;
            }
            else
                if (fward < 0 & (my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem == string.Empty))
                fward = i;
        }
        if (put_new_item)
        {
            my_actor.GetComponent<mp_warrior_scripts>().Inventory[fward].TagItem = tag_item;
            my_actor.GetComponent<mp_warrior_scripts>().Inventory[fward].Id = id_item;
            my_actor.GetComponent<mp_warrior_scripts>().Inventory[fward].CountItems = 1;
        }
    }

    /// <summary>
    /// Takes one item from the first matching slot. When its count falls below 1 only the tag is
    /// cleared, which marks the slot as empty for put_item_to_actor; the id and count stay until
    /// that slot is reused.
    /// </summary>
    public void remove_item_from_actor(int id_item, string tag_item)
    {
        GameObject my_actor = Players[my_player_id].actor.gameObject;
        for (int i = 0; i < my_actor.GetComponent<mp_warrior_scripts>().Inventory.Length; i++)
        {
            if ((my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem == tag_item) & (my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].Id == id_item))
            {
                my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].CountItems -= 1;
                if (my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].CountItems < 1)
                    my_actor.GetComponent<mp_warrior_scripts>().Inventory[i].TagItem = string.Empty;
                break;
            }
        }
    }
    #endregion

    #region audio
    void bg_music_play()
    {
        // Picks a random track only when nothing is playing, so a running track is not cut off.
        // This is called only from Awake.
        if (!asource.isPlaying)
        {
            asource.clip = back_music[Random.Range(0, back_music.Length)];
            asource.Play();
        }
    }
    #endregion

    //----- time to blow -----------
    #region timer
    void Update()
    {
        // Time.deltaTime is 0 while timeScale is 0, so no minutes are counted before game_enable
        // or after a game over.
        timeMinute += Time.deltaTime;
        if (timeMinute > TimGameMin)
        {
            timeMinute = 0;
            mm += 1;
            mm_toblow -= 1;
            check_to_blow();
        }
    }
    #region blow_area
    /// <summary>
    /// Refreshes the HUD countdown on every game minute. It shows the warning once, when exactly 40
    /// minutes remain.
    /// </summary>
    private void check_to_blow()
    {
        ui_player_interface.GetComponent<arena_players_ui_scripts>().up_timeto_blow();
        if (mm_toblow == 40)
        {
            ui_player_interface.GetComponent<arena_players_ui_scripts>().blow_comming();
        }

        // Starts the blowout locally and sends "blow&start" to the room. The blow flag stops it
        // firing again.
        if (mm_toblow == 0 & !blow)
        {
            start_blow();
            arena_listener.send_message("blow&start", true);
        }
    }

    /// <summary>
    /// Runs its body once, guarded by blow. It plays the first blowout sound, turns on the blowout
    /// and safe-zone objects and hides the HUD's blow warning.
    /// </summary>
    public void start_blow()
    {
        if (!blow)
        {
            asource.PlayOneShot(blow_one, 0.3f);
            blow = true;
            // Disabling this component stops Update, so the minute counter and mm_toblow freeze
            // once the blowout begins.
            enabled = false;
            blow_preab.SetActive(true);
            safezoneobj.SetActive(true);
            ui_player_interface.GetComponent<arena_players_ui_scripts>().blow_message.SetActive(false);
        }
    }
    #endregion
    #endregion

    //---------------- yelling when you hit --------
    public void play_whine()
    {
        // Plays a random whine about half the time.
        if(Random.value > 0.5f)
            asource.PlayOneShot(ac_whine[Random.Range(0, ac_whine.Length)], vol_fight);
    }

    public void play_shoot(AudioClip Shootclip)
    {
        asource.PlayOneShot(Shootclip, vol_fight);
    }

    #region game_over_status
    /// <summary>
    /// Refreshes the HUD, then returns as soon as any other player is not marked lose. The win is
    /// reached only when every other slot has lost.
    /// </summary>
    public void check_status_gameover()
    {
        ui_player_interface.GetComponent<arena_players_ui_scripts>().refresh_data();
        for (int i = 0; i < Players.Length; i++)
        {
            if ((i != my_player_id) && !Players[i].lose)
                return;
        }
        GameOver(true);
    }

    /// <summary>
    /// Unity treats destroyed actors as null, so this counts as a win only when no other slot still
    /// has a live actor.
    /// </summary>
    public void check_to_win()
    {
        for (int i = 0; i < Players.Length; i++)
        {
            if (Players[i].actor && (i != my_player_id))
                return;
        }
        //-------------- WIN GAME OVER ------------
        GameOver(true);
    }

    /// <summary>
    /// Receives participant ids that left the room. The first connected slot that matches is
    /// disconnected, its warrior is killed and a notice is shown. Only one slot is handled per call
    /// because of the return.
    /// </summary>
    public void player_leav(string[] leav_player)
    {
        for(int i = 0; i < All_Palyer.Count; i++)
            if(System.Array.IndexOf(leav_player, All_Palyer[i].ParticipantId) >= 0 & Players[i].connected)
            {
                Players[i].connected = false;
                Players[i].actor.Death();
                show_fast_message(Players[i].name_player + " "+event_strings[58]);
                return;
            }

    }

    public void game_over_i_lave()
    {
        GameObject player_leave =  Instantiate(pref_mes_i_leave);
        player_leave.GetComponent<Message_Scripts>().r_Start_mm(event_strings[53], event_strings[59]);
    }

    /// <summary>
    /// Ends the match as a death from the blowout. It uses the same gameover guard and pause as
    /// GameOver but does not leave the room.
    /// </summary>
    public void gameover_blowkill()
    {
        if (!gameover)
        {
            gameover = true;
            Time.timeScale = 0;
            ui_player_interface.SetActive(false);
            Joystick.SetActive(false);
            GameObject goaw = Instantiate(prefab_arena_gameover);
            goaw.GetComponent<arena_game_over_scripts>().i_dead();
        }
    }

    /// <summary>
    /// Runs only the first time for the match. It freezes time, leaves the real-time room, hides
    /// HUD and joystick, and shows the game-over panel as a win or a death.
    /// </summary>
    public void GameOver(bool Win=false)
    {
        if (!gameover)
        {
            gameover = true;
            Time.timeScale = 0;
            LeavRoom();
            ui_player_interface.SetActive(false);
            Joystick.SetActive(false);
            
            GameObject goaw = Instantiate(prefab_arena_gameover);
            if(Win)
                goaw.GetComponent<arena_game_over_scripts>().i_win();
            else
                goaw.GetComponent<arena_game_over_scripts>().i_dead();
        }
    }
    public void LeavRoom()
    {
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }

    /// <summary>
    /// Changes this player's leaderboard rating by rate, clamped to 1 to 25000. For example, score
    /// 1200 with rate -30 reports 1170, and score 10 with rate -50 reports 1. Money and experience
    /// in PlayerPrefs are increased at once.
    /// </summary>
    public void add_reward(int rate, int reward, int epirence)
    {
        int Rank=0;
        long RateLong=0;
        
        // LoadScores is asynchronous. The new score is computed and reported only in the callback,
        // after this method has already saved money and experience.
        PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_bestarena_online,
            LeaderboardStart.PlayerCentered,
            1,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime,
            (data) => {
                // A player who has never posted a score starts from 0.
                RateLong = data.PlayerScore != null ? data.PlayerScore.value : 0;
                Rank = (int)RateLong;
                Rank += rate;
                Rank = Mathf.Clamp(Rank,1, 25000);
                Social.ReportScore(Rank, GPGSIds.leaderboard_bestarena_online, (bool success) =>
                {
                });
            }
        );

        // The money key is read, increased and written back, so repeated rewards add up across
        // matches.
        int my_mony = PlayerPrefs.GetInt("pfmn");
        my_mony += reward;
        PlayerPrefs.SetInt("pfmn", my_mony);

        int my_expir = PlayerPrefs.GetInt("pfexp");
        my_expir += epirence;
        PlayerPrefs.SetInt("pfexp", my_expir);
        PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER", 1, (bool success) =>
        {
        });

    }
    #endregion

    public void set_message_to_chat(int id_player, string meschat )
    {
        // Ignores chat until game_enable has created the HUD.
        if(ui_player_interface)
            ui_player_interface.GetComponent<arena_players_ui_scripts>().added_message_to_chat(id_player, meschat);
    }

    /// <summary>
    /// Moves a slot's warrior straight to the given anchored UI position. Ids out of range and
    /// slots without an actor are ignored.
    /// </summary>
    public void set_actor_position(int player_id, float x, float y)
    {
        if (!valid_player_id(player_id) || !Players[player_id].actor)
            return;
        Players[player_id].actor.GetComponent<RectTransform>().anchoredPosition = new Vector2(x,y);
    }
    #region Sprite


    public Sprite[] rank_icon_array;

    #endregion

    #region Namestalker

    /// <summary>
    /// Stalker name loaded from preferences in loadplayer_data and sent to other players in the
    /// "stn" message.
    /// </summary>
    private string my_stalker_name;



    #endregion

    #region secret_bunkers

    /// <summary>
    /// Hidden bunker objects that game_enable may switch on and always fills with loot through
    /// their Trader_Scripts component.
    /// </summary>
    public GameObject[] Array_secrets;

    #endregion
}
