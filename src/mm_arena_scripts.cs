/*
 * Drives the online arena menu on Google Play Games. Start localises the labels and calls
 * try_connecting, which checks reachability and then authenticates. On success the menu loads the
 * top-15 leaderboard and the player's own score. The own-score callback then loads the saved face
 * icon, the stalker name and the rank icon. Buttons switch among the invites, leaders and
 * game-settings panels and start or cancel matchmaking through arena_listener. They also run a
 * small shop where face icons are bought with money from mm_main_scripts. The icon choice,
 * purchases and name persist in PlayerPrefs under short keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

#pragma warning disable 1591

public class mm_arena_scripts : MonoBehaviour
{

    /// <summary>
    /// Set to the running instance in Start and not cleared in this class.
    /// </summary>
    public static mm_arena_scripts mmarena_cls = null;

    public GameObject btn_back;

    public GameObject preload_panel;
    public GameObject panl_shop_buy_icon;
    public GameObject mes_has_invite;
    public GameObject prefab_icons;
    public GameObject panel_error_no_connect, panel_connected_process, panel_play;

    public GameObject prefab_game_accept;
    public GameObject now_gameaccept_panel;

    public GameObject prefab_leader_player;
    public GameObject panel_invites, prefab_invites, panel_leaders, panel_gamesettings;

    public GameObject btn_play, btn_invite, btn_leaders;
    public GameObject findinggame_panel;

    //shopbuypanel

    public GameObject sbp_play, sbp_lists, sbp_shop;
    /// <summary>
    /// Authentication callback built in sign_inn_goole_play_profile and handed to Authenticate. It
    /// decides which of the three connection panels is shown.
    /// </summary>
    System.Action<bool> sing_inn_goole;

    public Text t_preload_label, t_shop_price, t_btn_profile, t_lb_setting_game, t_stop_finding, t_label_now_finding, t_shop_name_labl,
        t_shop_visual_lbl, t_shop_buy_icon, t_error_net_try, t_error_network, t_connecting_label, t_my_rating, t_leader_label,
        t_invite_label, t_play_label, t_call_frend, t_randomenemy, t_descr_playset, t_name_google, t_name_stalker;

    /// <summary>
    /// True while matchmaking runs. press_find_game reads it to decide between starting a search
    /// and cancelling one.
    /// </summary>
    private bool game_finding = false;

    /// <summary>
    /// Shop entry for one face icon, indexed like Panel_Select_Icons.array_mp_npc. only_wc marks
    /// entries that unlock through MainMethods_Scripts.check_fo_wchv rather than by purchase.
    /// blockmes is the lock overlay, hidden once the entry is open.
    /// </summary>
    [System.Serializable]
    public class class_npc
    {
        public int price;
        public bool open;
        public bool only_wc;
        public GameObject blockmes;

    }

    /// <summary>
    /// my_rating is filled from the player's leaderboard score in get_my_rating and chooses the
    /// rank icon in load_player_data.
    /// </summary>
    public int my_face_icon_id, my_rating;
    public AudioClip has_invite_clip, game_ready_clip;
    public Image ic_my_face, ic_my_rank;
    /// <summary>
    /// Icon index last pressed in the shop. press_buy_icon charges for this index.
    /// </summary>
    private int nowicon_sellect;
    public InputField ipf_name_stalker;

    public class_npc[] player_npc_array;

    public Sprite[] rank_icon_array;
    /// <summary>
    /// Price per weapon index, read by pres_to_weapon.
    /// </summary>
    public int[] prics_weapons;

    public void pres_to_weapon(int idwpn)
    {
        // Charges the price of the weapon idwpn and does nothing further on success.
        if (mm_main_scripts.MainMenuClass.reload_main_money(-prics_weapons[idwpn]))
        {

        }
        else
        {
            // When the charge fails, the message EventText[21] is shown and nothing is granted.
            mm_main_scripts.MainMenuClass.ShowPanelMessage(string.Empty, mm_main_scripts.MainMenuClass.EventText[21]);
        }
    }

    /// <summary>
    /// Recomputes every icon's open flag. For only_wc entries the flag is OR-ed with check_fo_wchv,
    /// so once true it stays true for this instance. Other entries open when a "mpic_&lt;index&gt;"
    /// key exists or their price is 0. Flags are never reset to false here, so a hidden lock
    /// overlay is not shown again.
    /// </summary>
    public void reload_shop_npc_player_data()
    {
        for (int i = 0; i < player_npc_array.Length; i++)
        {
            if (player_npc_array[i].only_wc)
            {
                player_npc_array[i].open |= MainMethods_Scripts.check_fo_wchv();
            }
            else
            {
                if (PlayerPrefs.HasKey("mpic_" + i) || player_npc_array[i].price == 0)
                    player_npc_array[i].open = true;
            }
            if (player_npc_array[i].open)
                player_npc_array[i].blockmes.SetActive(false);
        }
    }

    /// <summary>
    /// An open icon is saved as "icmp" and shown at once. A locked purchasable icon opens the buy
    /// panel with its price. A locked only_wc icon does nothing beyond being remembered in
    /// nowicon_sellect.
    /// </summary>
    public void press_to_icon_on_shop(int id_icon)
    {
        nowicon_sellect = id_icon;
        if (player_npc_array[id_icon].open)
        {
            PlayerPrefs.SetInt("icmp", id_icon);
            ic_my_face.sprite = prefab_icons.GetComponent<Panel_Select_Icons>().array_mp_npc[id_icon].Visual;
        }
        else
        {
            if (!player_npc_array[id_icon].only_wc)
            {
                t_shop_price.text = (mm_main_scripts.MainMenuClass.EventText[27] + " " +
                    player_npc_array[id_icon].price + " <color=orange>RUB</color>").ToUpper();
                t_shop_name_labl.text = mm_main_scripts.MainMenuClass.EventText[169].ToUpper();                
                panl_shop_buy_icon.SetActive(true);
            }
        }
    }

    public void press_buy_icon()
    {
        // The price is passed as a negative amount. On success the icon is recorded under
        // "mpic_<index>", made current, and the lock flags are refreshed. The buy panel closes
        // either way.
        if (mm_main_scripts.MainMenuClass.reload_main_money(-player_npc_array[nowicon_sellect].price))
        {           
            PlayerPrefs.SetInt("mpic_" + nowicon_sellect, 1);
            PlayerPrefs.SetInt("icmp", nowicon_sellect);
            ic_my_face.sprite = prefab_icons.GetComponent<Panel_Select_Icons>().array_mp_npc[nowicon_sellect].Visual;
            panl_shop_buy_icon.SetActive(false);
            reload_shop_npc_player_data();
        }
        else
        {
            mm_main_scripts.MainMenuClass.ShowPanelMessage(string.Empty, mm_main_scripts.MainMenuClass.EventText[21]);
            panl_shop_buy_icon.SetActive(false);
        }
    }

    public void press_go_shop()
    {
        // Seeds the input field with the shown name, so edits start from the current value.
        ipf_name_stalker.text = t_name_stalker.text;
        sbp_play.SetActive(false);
        sbp_lists.SetActive(false);
        sbp_shop.SetActive(true);
        reload_shop_npc_player_data();
    }

    public void press_close_shop()
    {
        // Saves the edited name under "mmnst", returns to the play view and reloads the
        // leaderboard.
        t_name_stalker.text = string.Empty + ipf_name_stalker.text;
        PlayerPrefs.SetString("mmnst", ipf_name_stalker.text);
        sbp_play.SetActive(true);
        sbp_lists.SetActive(true);
        sbp_shop.SetActive(false);
        press_show_leaders();
    }

    public void Start()
    {
        mmarena_cls = this;
        t_btn_profile.text = mm_main_scripts.MainMenuClass.EventText[168].ToUpper();
        t_lb_setting_game.text = mm_main_scripts.MainMenuClass.EventText[43].ToUpper();
        t_stop_finding.text = mm_main_scripts.MainMenuClass.EventText[87].ToUpper();
        t_label_now_finding.text = mm_main_scripts.MainMenuClass.EventText[126].ToUpper();
        t_shop_name_labl.text = mm_main_scripts.MainMenuClass.EventText[155].ToUpper();
        t_shop_visual_lbl.text = mm_main_scripts.MainMenuClass.EventText[156].ToUpper();
        t_shop_buy_icon.text = mm_main_scripts.MainMenuClass.EventText[136].ToUpper();
        t_play_label.text = mm_main_scripts.MainMenuClass.EventText[153].ToUpper();
        t_my_rating.text = mm_main_scripts.MainMenuClass.EventText[127].ToUpper();
        t_connecting_label.text = mm_main_scripts.MainMenuClass.EventText[110].ToUpper();
        t_error_net_try.text = mm_main_scripts.MainMenuClass.EventText[112].ToUpper();
        t_error_network.text = mm_main_scripts.MainMenuClass.EventText[111].ToUpper();
        t_invite_label.text = mm_main_scripts.MainMenuClass.EventText[120].ToUpper();
        t_call_frend.text = mm_main_scripts.MainMenuClass.EventText[124].ToUpper();
        t_leader_label.text = mm_main_scripts.MainMenuClass.EventText[75].ToUpper();
        t_descr_playset.text = mm_main_scripts.MainMenuClass.EventText[154].ToUpper();
        t_randomenemy.text = mm_main_scripts.MainMenuClass.EventText[121].ToUpper();
        t_preload_label.text = mm_main_scripts.MainMenuClass.EventText[45].ToUpper();
        try_connecting();
    }

    /// <summary>
    /// Called only from the own-score callback, after my_rating is set. A missing "icmp" key reads
    /// as 0, the first icon. The preload panel is hidden last.
    /// </summary>
    void load_player_data()
    {
        my_face_icon_id = PlayerPrefs.GetInt("icmp");
        ic_my_face.sprite = prefab_icons.GetComponent<Panel_Select_Icons>().array_mp_npc[my_face_icon_id].Visual;
        t_name_google.text = string.Empty + PlayGamesPlatform.Instance.GetUserDisplayName();
        string name_stalker = PlayerPrefs.GetString("mmnst");
        // An empty or missing saved name is replaced by EventText[11], and that value is stored
        // for later sessions.
        if (name_stalker == string.Empty)
        {
            name_stalker = mm_main_scripts.MainMenuClass.EventText[11];
            PlayerPrefs.SetString("mmnst", name_stalker);
        }
        int rankof = 0;
        // Counts steps of 1000 while the value stays above 1000. For example, 1000 gives 0, 1500
        // gives 1, exactly 2000 gives 1 and 2001 gives 2. The clamp caps the result at 10, so
        // rank_icon_array needs at least 11 sprites.
        for (int i = my_rating; i > 1000; i -= 1000)
        {
            rankof += 1;
        }
        rankof = Mathf.Clamp(rankof, 0, 10);
        ic_my_rank.sprite = rank_icon_array[rankof];
        t_name_stalker.text = string.Empty + name_stalker;
        preload_panel.SetActive(false);
    }

    public void try_connecting()
    {
        // With no network reachability, the error panel is shown and sign-in is skipped. Otherwise
        // the connecting panel stays up while authentication runs.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            panel_play.SetActive(false);
            panel_error_no_connect.SetActive(true);
            panel_connected_process.SetActive(false);
        }
        else
        {
            panel_play.SetActive(false);
            panel_error_no_connect.SetActive(false);
            panel_connected_process.SetActive(true);
            sign_inn_goole_play_profile();
        }
    }

    /// <summary>
    /// Requests one player-centred, all-time public score. The callback shows it, stores it in
    /// my_rating and then calls load_player_data, so profile data appears only after this request
    /// answers.
    /// </summary>
    public void get_my_rating()
    {
        long RateLong = 0;
        PlayGamesPlatform.Instance.LoadScores(
            GPGSIds.leaderboard_bestarena_online,
            LeaderboardStart.PlayerCentered,
            1,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime,
            (LeaderboardScoreData data) =>
            {
                // A player who has never posted a score has none and starts from 0.
                RateLong = data.PlayerScore != null ? data.PlayerScore.value : 0;
                string xstr = mm_main_scripts.MainMenuClass.EventText[139] + " <color=silver>" + RateLong + "</color>";
                t_my_rating.text = xstr.ToUpper();
                my_rating = (int)RateLong;
                load_player_data();
            });
    }

    /// <summary>
    /// Toggles matchmaking. The first press creates a quick game through arena_listener and shows
    /// the searching panel. A second press hides that panel and leaves the real-time room.
    /// </summary>
    public void press_find_game()
    {
        if (!game_finding)
        {
            arena_listener.CreateQuickGame();
            start_finding();
        }
        else
        {
            stop_finding();
            GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
        }
    }

    public void press_call_frend()
    {
        arena_listener.CreateWithInvitationScreen();
    }

    void start_finding()
    {
        // The back button is hidden during a search, and stop_finding shows it again.
        btn_back.SetActive(false);
        game_finding = true;
        findinggame_panel.SetActive(true);
    }

    public void stop_finding()
    {
        btn_back.SetActive(true);
        game_finding = false;
        findinggame_panel.SetActive(false);
    }

    /// <summary>
    /// Runs when a match is ready. It ends the searching state, spawns the accept panel and saves
    /// my_rating under "mymmrt". It then passes the face icon and the name from ipf_name_stalker to
    /// the panel and plays the ready sound.
    /// </summary>
    public void game_is_ready()
    {
        stop_finding();
        now_gameaccept_panel = Instantiate(prefab_game_accept) as GameObject;
        PlayerPrefs.SetInt("mymmrt", my_rating);
        now_gameaccept_panel.GetComponent<mm_arena_game_accept_scripts>().activate(my_face_icon_id, ipf_name_stalker.text);
        mm_main_scripts.MainMenuClass.MainAsource.PlayOneShot(game_ready_clip, 0.6f);
    }

    /// <summary>
    /// The client is configured with the invitation delegate and saved games, then initialised and
    /// activated before Authenticate is called, because these steps must come first.
    /// </summary>
    public void sign_inn_goole_play_profile()
    {

        PlayGamesClientConfiguration config = new
            PlayGamesClientConfiguration.Builder()
            .WithInvitationDelegate(OnInvitationReceived)
            .EnableSavedGames()
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        sing_inn_goole = (bool success) =>
        {
            // Success shows the play panel and starts both the leaderboard and own-score requests.
            // Failure shows the error panel.
            if (success)
            {
                panel_play.SetActive(true);
                panel_error_no_connect.SetActive(false);  
                panel_connected_process.SetActive(false);
                update_leaderboard();
                get_my_rating();
            }
            else
            {
                panel_play.SetActive(false);
                panel_error_no_connect.SetActive(true);
                panel_connected_process.SetActive(false);
            }
        };

        PlayGamesPlatform.Instance.Authenticate(sing_inn_goole, false);
    }

    /// <summary>
    /// Clears the active rows under the template's parent. It then loads up to 15 top all-time
    /// scores and resolves their user ids to names with Social.LoadUsers. Rows are created only
    /// inside that second callback, 25 units apart from y = -5.
    /// </summary>
    private void update_leaderboard()
    {
        float pos_y = -5;
        foreach (Transform child in prefab_leader_player.transform.parent)
        {
            if (child.gameObject.activeSelf)
                Destroy(child.gameObject);
        }
        PlayGamesPlatform.Instance.LoadScores(
            GPGSIds.leaderboard_bestarena_online,
            LeaderboardStart.TopScores,
            15,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime,
            (LeaderboardScoreData data) =>
            {
                string[] lsd = new string[data.Scores.Length];
                long[] TopScore = new long[data.Scores.Length];
                string[] id_lsd = new string[data.Scores.Length];
                for (int i = 0; i < data.Scores.Length; i++)
                {
                    TopScore[i] = data.Scores[i].value;
                    id_lsd[i] = data.Scores[i].userID;
                }

                Social.LoadUsers(id_lsd, (IUserProfile[] users) =>
                {
                    // Each row pairs data.Scores[i] with users[i] by position. A row whose user
                    // name equals t_name_google, the signed-in display name, is tinted yellow.
                    for (int i = 0; i < data.Scores.Length; i++)
                    {
                        int TopNumber = i + 1;
                        GameObject go = Instantiate(prefab_leader_player) as GameObject;
                        go.transform.SetParent(prefab_leader_player.transform.parent);
                        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(11, pos_y);
                        go.GetComponent<mm_arena_leader_prefab_scripts>().t_name_leader.text = string.Empty + TopNumber + ".   " + users[i].userName;
                        go.GetComponent<mm_arena_leader_prefab_scripts>().t_nrate_leader.text = string.Empty + TopScore[i];
                        go.transform.localScale = new Vector2(1, 1);
                        go.SetActive(true);
                        pos_y -= 25;
                        if (users[i].userName == t_name_google.text)
                        {
                            go.GetComponent<mm_arena_leader_prefab_scripts>().t_name_leader.color = Color.yellow;
                        }
                    }
                });
            });
    }

    /// <summary>
    /// Clears the old invite rows, then lists the pending real-time invitations 29 units apart from
    /// y = -5. Each row receives the invitation id and the inviter's display name.
    /// </summary>
    public void update_invites()
    {
        float pos_y = -5;
        foreach (Transform child in prefab_invites.transform.parent)
        {
            if (child.gameObject.activeSelf)
                Destroy(child.gameObject);
        }

        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.GetAllInvitations(
            (Invitation[] invites) =>
            {
                foreach (Invitation invit in invites)
                {
                    // Only invites of the game's own variant (2, as arena_listener creates its
                    // rooms) are listed.
                    if (invit.Variant == 2)
                    {
                        GameObject go = Instantiate(prefab_invites) as GameObject;
                        go.transform.SetParent(prefab_invites.transform.parent);
                        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(11, pos_y);
                        go.GetComponent<mm_arena_invite_prefab_scripts>().activate_obj(invit.InvitationId, invit.Inviter.DisplayName);
                        go.transform.localScale = new Vector2(1, 1);
                        go.SetActive(true);
                        pos_y -= 29;
                    }
                }
            });
    }

    /// <summary>
    /// Opening the invites tab refreshes the list and hides the new-invite marker.
    /// </summary>
    public void press_show_invites()
    {
        update_invites();
        panel_invites.SetActive(true);
        panel_leaders.SetActive(false);
        panel_gamesettings.SetActive(false);
        mes_has_invite.SetActive(false);
    }

    public void press_show_leaders()
    {
        update_leaderboard();
        panel_invites.SetActive(false);
        panel_leaders.SetActive(true);
        panel_gamesettings.SetActive(false);
    }

    /// <summary>
    /// Only switches to the game-settings panel; matchmaking starts from press_find_game.
    /// </summary>
    public void press_play()
    {
        panel_invites.SetActive(false);
        panel_leaders.SetActive(false);
        panel_gamesettings.SetActive(true);
    }

    /// <summary>
    /// Invitation delegate registered in sign_inn_goole_play_profile. It plays a sound and shows
    /// the marker unless the invites panel is already open. The invitation is not accepted here and
    /// appears later through update_invites.
    /// </summary>
    public void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept)
    {
        mm_main_scripts.MainMenuClass.MainAsource.PlayOneShot(has_invite_clip, 0.5f);
        if (!panel_invites.activeSelf)
        {
            mes_has_invite.SetActive(true);
        }
    }
}
