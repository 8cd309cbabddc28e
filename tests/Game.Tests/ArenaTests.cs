/*
 * Drives the arena lobby and match by building their scenes from scripts and then playing the
 * other participants through the real-time client. The test feeds the game messages, joins and
 * leaves with Receive, Join and Leave, and reads back what the game sent from Client.Sent and what
 * it asked the service for from Client.Asked. Match and Lobby assemble the scenes. Prefab,
 * Template, Child and Ui supply the prefabs and UI fields those scenes need, while Rows, Clone,
 * Hud and Fighter read the results. Service answers wait for the next frame, so most steps are
 * followed by Frames.Run before asserting.
 */
using System;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The arena: the lobby in the main menu, finding a match, and the match scene (19) with the test playing the other
// three participants through the Google Play Games stand-in.
public class ArenaTests : Scene
{
    /// <summary>
    /// Inactive parent of every prefab built for this test. xUnit constructs the class anew for
    /// each test, so no two tests share this holder.
    /// </summary>
    readonly Transform prefabs;
    /// <summary>
    /// The cast holds because the PlayGamesPlatform constructor always creates a RealTimeClient.
    /// The property is read on each use, so it follows Instance after ResetInstance replaces it.
    /// </summary>
    static RealTimeClient Client { get { return (RealTimeClient)PlayGamesPlatform.Instance.RealTime; } }
    /// <summary>
    /// Picks the sent texts whose kind, the part before '&amp;', equals kind: Sent("rtg") matches
    /// "rtg&amp;0&amp;1&amp;2500" but not "rtgx&amp;1". SendMessageToAll records only while the
    /// room holds more than the local player.
    /// </summary>
    static string[] Sent(string kind) { return Client.Sent.Select(s => s.text).Where(t => t.StartsWith(kind + "&")).ToArray(); }

    public ArenaTests()
    {
        prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
    }

    // Fill with every GameObject and RectTransform field of the script but those skipped, as its scene or prefab holds them.
    static T Ui<T>(T script, params string[] skip) where T : Component
    {
        // Type.GetFields returns public fields only, inherited ones included, so a public
        // GameObject panel is filled while private fields or Text fields are not.
        var objects = typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) || f.FieldType == typeof(RectTransform));
        // Except drops the skipped names, so those fields stay unset for the script to assign
        // itself.
        return Fill(script, objects.Select(f => f.Name).Except(skip).ToArray());
    }

    // A prefab: kept under an inactive holder so that only its copies run.
    T Prefab<T>(params Type[] with) where T : MonoBehaviour
    {
        var script = Build<T>(typeof(T).Name, with);
        // The holder is parented before activation, so the prefab's own activeSelf is true while
        // it stays inactive in the hierarchy. Copies placed outside the holder therefore start
        // active.
        script.transform.SetParent(prefabs);
        script.gameObject.SetActive(true);
        return Ui(script);
    }

    static T Child<T>(Component parent) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.SetParent(parent.transform);
        // For Transform this returns the object's own transform, which every GameObject has; for
        // Text, Image and the like, the component is added.
        return go.transform as T ?? go.AddComponent<T>();
    }

    static Items ItemTables()
    {
        var items = Make<Items>("Items");
        // Forty of each kind keep every Id the tests use in range. Each name ends in its index, so
        // weapon Id 2 shows as GUN2.
        for (int i = 0; i < 40; i++)
        {
            // Every gun costs 1000 and reaches 50. A rival at x 30 is in reach, and buying gun 3
            // with 1500 leaves 500.
            items.all_weapon.Add(new Weapon_Class { Name = "Gun" + i, Damage = 100, Speed = 1, Range = 50, Price = 1000, Size = 2 });
            items.all_armore.Add(new Armore_Class { Name = "Suit" + i, Armore = 20, Size = 3, Price = 800 });
            // Only kits 0 to 2 are medkits; the rest are detectors. Using kit 0 from the inventory
            // adds 150 health.
            items.all_equip.Add(new Equip_Class { Name = "Kit" + i, Addtag = i < 3 ? "medkit" : "detector", Price = 100, Size = 1 });
            items.all_artifact.Add(new Artifact_Class { Name = "Art" + i, Price = 300, Size = 1 });
        }
        // Gun 6 is the one the trader refuses, with the message ending "This weapon needs the full
        // version".
        items.all_weapon[6].WeaponDonate = 1;
        items.array_all_npc = new[] { new Global_npc_class { Name = "Trader" } };
        return items;
    }

    // The arena scene with the local player "p0" and three others in the room. started: every player has sent its
    // data and the player has closed the all-loaded panel, so the match runs.
    arena_go Match(bool started = true)
    {
        PlayGamesPlatform.Instance.Authenticate(signedIn => { }, true);  // signed in at the lobby
        // The stored rating 2500 and name Wolf are what the local player first sends, as
        // "rtg&0&1&2500" and "stn&0&Wolf".
        PlayerPrefs.SetInt("icmp", 1);
        PlayerPrefs.SetInt("mymmrt", 2500);
        PlayerPrefs.SetString("mmnst", "Wolf");
        // Opens the room through the client, which adds "quick" to Asked and leaves only the local
        // player in it.
        arena_listener.CreateQuickGame();
        // Adding straight to Room skips Join, so the listener hears of no peers and no room
        // connection. The room just holds p0 to p3, enough for SendMessageToAll to record what the
        // game sends.
        for (int i = 1; i < 4; i++) Client.Room.Add(new Participant { ParticipantId = "p" + i, DisplayName = "Rival" + i });

        var clip = new AudioClip();
        var go = Build<arena_go>("GO");
        go.arena_event_lang = new[] { Res("arena_event_lang.txt") };
        go.asource = Make<AudioSource>("Audio");
        go.back_music = go.ac_whine = new[] { clip };
        go.prefab_items = ItemTables().gameObject;
        var icons = Make<Panel_Select_Icons>("Icons");
        icons.array_mp_npc = Enumerable.Range(0, 2).Select(i => new Panel_Select_Icons.player_npc { Icon = new Sprite(), Visual = new Sprite() }).ToArray();
        go.pref_icons_players = icons.gameObject;
        var voice = Make<VoicePref_Scripts>("Voice");
        voice.ArrayGroup_voice = new[] { new VoicePref_Scripts.GroupVoice { Attack = new[] { clip }, Move = new[] { clip }, Death = new[] { clip } } };
        go.pref_voice = voice.gameObject;
        // Eleven rank sprites. The tests expect rating 1500 to show index 1, 2500 index 2 and 3500
        // index 3.
        go.rank_icon_array = Enumerable.Range(0, 11).Select(i => new Sprite()).ToArray();
        // One slot per participant; the index equals the number in the id, so p2's "pdth&2" marks
        // Players[2].
        go.Players = new arena_go.Player[4];
        // Four warriors, each with six empty inventory slots and an Image; warrior 0 is the local
        // player's.
        go.PlayerWarriors = Enumerable.Range(0, 4).Select(i =>
        {
            var w = Build<mp_warrior_scripts>("Warrior" + i, typeof(Image));
            w.Inventory = Enumerable.Range(0, 6).Select(s => new InventItem_Class()).ToArray();
            return w.gameObject;
        }).ToArray();
        go.m_shooter_targeter = Make<Animator>("Targeter").transform;
        go.m_ui_canvas = go.m_ui_canvas_messages = new GameObject("Canvas").transform;
        go.safezoneobj = new GameObject("SafeZone");
        go.safezoneobj.SetActive(false);
        var blow = Build<arena_blowout_scripts>("Blowout");
        blow.OcjrctParticle = new GameObject("Particle");
        blow.clips_thunder = new[] { clip };
        go.blow_preab = blow.gameObject;
        go.Joystick = Build<LeftJoystick>("Joystick").gameObject;
        var camera = Make<Camera>("Camera");
        camera.gameObject.tag = "MainCamera";
        // Scroll bounds of -50 to 50 on both axes. The camera move to x 3 in the HUD test lies
        // inside them.
        var scroll = camera.gameObject.AddComponent<mpCamera_Scroll_scr>();
        scroll.Inertia = 5;
        scroll.x_min = scroll.y_min = -50;
        scroll.x_max = scroll.y_max = 50;
        // The tests check this component's look_target after the match starts and while looking at
        // another player.
        camera.gameObject.AddComponent<Camera2DFollow>();

        // The waiting panel gets an Animator because the tests look for its "loaded" trigger.
        go.prefab_waithng_room = Prefab<arena_waith_room_panel_scripts>(typeof(Animator)).gameObject;
        var loaded = Prefab<arena_all_loadedpanel_scripts>();
        // Four rows, one per participant, each made of child objects under the panel.
        loaded.playersarray = Enumerable.Range(0, 4).Select(i => new arena_all_loadedpanel_scripts.clsplayer
        {
            mgo = Child<Transform>(loaded).gameObject, t_name_player = Child<Text>(loaded), ic_visual = Child<Image>(loaded), ic_rank = Child<Image>(loaded)
        }).ToArray();
        go.prefab_all_loaded = loaded.gameObject;
        var hud = Prefab<arena_players_ui_scripts>();
        // The HUD starts with no trader nearby; the trade test expects null again after the
        // fighter walks away.
        hud.nowtrader = null;
        // Three rows for the other players. The HUD test expects their ids as 1, 2 and 3, in that
        // order.
        hud.other_data_player = Enumerable.Range(0, 3).Select(i => new arena_players_ui_scripts.playerdata
        {
            icon_player = Child<Image>(hud), death_object = Child<Transform>(hud).gameObject, Player_object = Child<Transform>(hud).gameObject
        }).ToArray();
        hud.pref_heal = Prefab<arena_healpfb_scripts>().gameObject;
        hud.pref_pause = Prefab<arena_pause_scripts>().gameObject;
        go.prefab_player_interface = hud.gameObject;
        // One message prefab serves all three message fields, so Clone("Message_Scripts") finds a
        // copy whichever kind of message was shown.
        go.prefab_small_message = go.prefab_panel_message = go.pref_mes_i_leave = Prefab<Message_Scripts>().gameObject;
        // The three fields hold the same object, so this deactivates the one message prefab for
        // all of them.
        go.prefab_small_message.SetActive(false);
        go.Prefab_LoadScene = Prefab<SceneReloader_Scripts>().gameObject;
        go.prefab_arena_gameover = Prefab<arena_game_over_scripts>().gameObject;
        go.pref_learn = Prefab<arena_panellearn_scripts>().gameObject;
        go.gameObject.SetActive(true);
        // Without started, the room is full but no player data has arrived, so the match is still
        // waiting.
        if (!started) return go;

        // Each other player sends its name and then its rating; the match waits for these before
        // the all-loaded panel.
        for (int i = 1; i < 4; i++)
        {
            Client.Receive("p" + i, "stn&" + i + "&Stalker" + i);
            Client.Receive("p" + i, "rtg&" + i + "&0&1200");
        }
        // The all-loaded panel appears only after a frame.
        Frames.Run();
        // Closing the panel is what unpauses the game and starts the match.
        Frames.Send(Clone("arena_all_loadedpanel_scripts"), "Delete_panal");
        Frames.Run();
        return go;
    }

    /// <summary>
    /// Instantiate copies carry the "(Clone)" suffix. Find returns null while no copy exists, as
    /// before the all-loaded panel appears.
    /// </summary>
    static GameObject Clone(string prefab) { return GameObject.Find(prefab + "(Clone)"); }

    [Fact]
    public void MatchStartsOnceEveryPlayerHasSentItsData()
    {
        var go = Match(false);
        // Until every player's data is in, time is stopped and go.server is set for the local
        // player.
        Assert.Equal(0, Time.timeScale);
        Assert.True(go.server);
        Assert.Equal(new[] { "stn&0&Wolf" }, Sent("stn"));
        Assert.Equal(new[] { "rtg&0&1&2500" }, Sent("rtg"));
        // After 60 frames the local rating has gone out three times and the waiting panel's
        // countdown reads 13. There is still no all-loaded panel.
        Frames.Run(60);
        var wait = Clone("arena_waith_room_panel_scripts").GetComponent<arena_waith_room_panel_scripts>();
        Assert.Equal("WAITING FOR THE OTHER PLAYERS", wait.t_wait_label.text);
        Assert.Equal("13", wait.t_timer.text);
        Assert.Equal(3, Sent("rtg").Length);
        Assert.Null(Clone("arena_all_loadedpanel_scripts"));

        for (int i = 1; i < 4; i++) Client.Receive("p" + i, "stn&" + i + "&Stalker" + i);
        // The ratings come to 1500, 2500 and 3500 for p1 to p3. p3 gets rank icon 3, and the local
        // 2500 gets icon 2.
        for (int i = 1; i < 4; i++) Client.Receive("p" + i, "rtg&" + i + "&0&" + (i * 1000 + 500));
        // The trigger fires as the last rating arrives, before any frame runs; the panel itself
        // needs a frame.
        Assert.Contains("loaded", wait.GetComponent<Animator>().Triggers);
        Frames.Run();
        var loaded = Clone("arena_all_loadedpanel_scripts").GetComponent<arena_all_loadedpanel_scripts>();
        // The row shows the display name, small and grey, above the stalker name, all upper-cased.
        Assert.Equal("<SIZE=8><COLOR=GREY>RIVAL3</COLOR></SIZE>\nSTALKER3", loaded.playersarray[3].t_name_player.text);
        Assert.Same(go.rank_icon_array[3], loaded.playersarray[3].ic_rank.sprite);
        Assert.Same(go.rank_icon_array[2], loaded.playersarray[0].ic_rank.sprite);

        // Closing the panel restores time, gives the joystick the local warrior, marks that
        // warrior as the player's own squad and opens the learning panel, whose text is filled a
        // frame later.
        loaded.Delete_panal();
        Assert.Equal(1, Time.timeScale);
        Assert.True(go.Joystick.activeSelf);
        Assert.Same(go.PlayerWarriors[0].transform, go.Joystick.GetComponent<LeftJoystick>().player);
        Assert.True(go.PlayerWarriors[0].GetComponent<mp_warrior_scripts>().MySquade);
        Assert.NotNull(Clone("arena_panellearn_scripts"));
        Frames.Run();
        Assert.Equal("MOVE WITH THE JOYSTICK", Clone("arena_panellearn_scripts").GetComponent<arena_panellearn_scripts>().t_joystick.text);
        Assert.Same(go.Players[0].actor.transform, Camera.main.GetComponent<Camera2DFollow>().look_target);
    }

    // The arena lobby of the main menu; the service knows the player "p0" (rating 1500) and two others.
    mm_arena_scripts Lobby()
    {
        var menu = Build<mm_main_scripts>("MainMenu");
        // Two hundred numbered event texts make each label show which entry the lobby picked, such
        // as "e11" for the stalker name or "E139" in upper-cased labels.
        menu.EventText = Enumerable.Range(0, 200).Select(i => "e" + i).ToArray();
        menu.MainAsource = Make<AudioSource>("MenuAudio");
        menu.t_money = Make<Text>("Money");
        menu.Prefab_loadScene = Prefab<SceneReloader_Scripts>().gameObject;
        // The lobby uses the static menu instance; the shop's money shows in menu.t_money.
        mm_main_scripts.MainMenuClass = menu;
        // LoadScores orders these scores descending, so the rows read Ace, Player, Bob. p0
        // resolves to the local player's name "Player", and the others are resolved through Users.
        PlayGamesPlatform.Instance.Boards[GPGSIds.leaderboard_bestarena_online] = new System.Collections.Generic.Dictionary<string, long> { { "p1", 3000 }, { "p0", 1500 }, { "p2", 900 } };
        PlayGamesPlatform.Instance.Users["p1"] = "Ace";
        PlayGamesPlatform.Instance.Users["p2"] = "Bob";

        var lobby = Build<mm_arena_scripts>("Arena");
        var icons = Make<Panel_Select_Icons>("Icons");
        icons.array_mp_npc = Enumerable.Range(0, 3).Select(i => new Panel_Select_Icons.player_npc { Visual = new Sprite() }).ToArray();
        lobby.prefab_icons = icons.gameObject;
        lobby.rank_icon_array = Enumerable.Range(0, 11).Select(i => new Sprite()).ToArray();
        // Portrait 0 is free, portrait 1 costs 100 and portrait 2 is only_wc. The shop locks 1 and
        // 2, and picking 2 opens no buy panel.
        lobby.player_npc_array = new[] { new mm_arena_scripts.class_npc(), new mm_arena_scripts.class_npc { price = 100 }, new mm_arena_scripts.class_npc { only_wc = true } };
        foreach (var npc in lobby.player_npc_array) npc.blockmes = new GameObject("Lock");
        // The leader row template gets its own list object, so Rows can count its copies as
        // siblings.
        lobby.prefab_leader_player = Ui(Build<mm_arena_leader_prefab_scripts>("Leader")).gameObject;
        lobby.prefab_leader_player.transform.SetParent(new GameObject("Leaders").transform);
        var invite = Build<mm_arena_invite_prefab_scripts>("Invite");
        invite.pref_accept_invite = Prefab<mm_arena_invite_accept_panel_scripts>().gameObject;
        lobby.prefab_invites = Ui(invite).gameObject;
        lobby.prefab_invites.transform.SetParent(new GameObject("Invites").transform);
        lobby.prefab_game_accept = Prefab<mm_arena_game_accept_scripts>().gameObject;
        // now_gameaccept_panel is skipped so it stays empty until the lobby assigns the offer
        // panel it creates when the room connects.
        Ui(lobby, "now_gameaccept_panel");
        // These panels start hidden, so their activeSelf later shows only what the lobby itself
        // opened.
        lobby.panl_shop_buy_icon.SetActive(false);
        lobby.panel_invites.SetActive(false);
        lobby.findinggame_panel.SetActive(false);
        lobby.gameObject.SetActive(true);
        // Every service request answers a frame late. Three frames let the sign-in, leaderboard
        // and user-name requests finish.
        Frames.Run(3);
        return lobby;
    }

    static T[] Rows<T>(GameObject template) where T : Component
    {
        // Copies of a template are its siblings under one parent. Only active children are taken,
        // which leaves out an inactive template; three leaders give three rows.
        return template.transform.parent.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<T>()).ToArray();
    }

    [Fact]
    public void WithoutEveryPlayerWithinFifteenSecondsTheRoomIsLeftForTheMenu()
    {
        var go = Match(false);
        // 800 frames run well past the waiting countdown, which read 13 after 60 frames. By then
        // the game has ended, left the room and set the reloader to scene 0.
        Frames.Run(800);
        Assert.True(go.gameover);
        Assert.Equal("leave", Client.Asked.Last());
        Assert.Equal(0, Clone("SceneReloader_Scripts").GetComponent<SceneReloader_Scripts>().IdSceneLoad);
    }

    [Fact]
    public void LobbySignsInListsLeadersShowsRatingRankAndShop()
    {
        var lobby = Lobby();
        var menu = mm_main_scripts.MainMenuClass;
        Assert.True(lobby.panel_play.activeSelf);
        Assert.False(lobby.preload_panel.activeSelf);
        Assert.Equal("Player", lobby.t_name_google.text);
        var rows = Rows<mm_arena_leader_prefab_scripts>(lobby.prefab_leader_player);
        Assert.Equal(new[] { "1.   Ace", "2.   Player", "3.   Bob" }, rows.Select(r => r.t_name_leader.text));
        Assert.Equal("3000", rows[0].t_nrate_leader.text);
        // The local player's own row is the one coloured yellow.
        Assert.Equal(Color.yellow, rows[1].t_name_leader.color);
        Assert.NotEqual(Color.yellow, rows[0].t_name_leader.color);
        // The rating comes from PlayerScore (1500) and matches rank icon 1.
        Assert.Equal("E139 <COLOR=SILVER>1500</COLOR>", lobby.t_my_rating.text);
        Assert.Same(lobby.rank_icon_array[1], lobby.ic_my_rank.sprite);
        Assert.Equal("e11", lobby.t_name_stalker.text);

        lobby.press_go_shop();
        // With the shop open, the free portrait has no lock, while the paid one and the only_wc
        // one show theirs.
        Assert.Equal(new[] { false, true, true }, lobby.player_npc_array.Select(n => n.blockmes.activeSelf));
        lobby.press_to_icon_on_shop(2);
        Assert.False(lobby.panl_shop_buy_icon.activeSelf);
        lobby.press_to_icon_on_shop(1);
        Assert.True(lobby.panl_shop_buy_icon.activeSelf);
        Assert.Equal("E27 100 <COLOR=ORANGE>RUB</COLOR>", lobby.t_shop_price.text);
        // With 150 money, buying portrait 1 at 100 leaves 50 and stores mpic_1 as 1.
        PlayerPrefs.SetInt("pfmn", 150);
        lobby.press_buy_icon();
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("pfmn"), PlayerPrefs.GetInt("mpic_1")));
        lobby.press_to_icon_on_shop(0);
        Assert.Same(lobby.prefab_icons.GetComponent<Panel_Select_Icons>().array_mp_npc[0].Visual, lobby.ic_my_face.sprite);
        // The weapon bought is charged, not the portrait picked last.
        lobby.prics_weapons = new[] { 10, 40 };
        lobby.pres_to_weapon(1);
        Assert.Equal("10", menu.t_money.text);
        lobby.ipf_name_stalker.text = "Fox";
        // Closing the shop saves the typed name under mmnst.
        lobby.press_close_shop();
        Assert.Equal("Fox", PlayerPrefs.GetString("mmnst"));
        // When the leaderboard is listed again, it still has three rows, with no rows left over
        // from the first listing.
        Frames.Run(3);
        Assert.Equal(3, Rows<mm_arena_leader_prefab_scripts>(lobby.prefab_leader_player).Length);
    }

    [Fact]
    public void LobbyWithoutNetworkShowsTheErrorAndConnectsOnRetry()
    {
        // With no reachability, the lobby shows the connection error and keeps the preload panel
        // up.
        Application.internetReachability = NetworkReachability.NotReachable;
        var lobby = Lobby();
        Assert.True(lobby.panel_error_no_connect.activeSelf);
        Assert.False(lobby.panel_play.activeSelf);
        Assert.True(lobby.preload_panel.activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // The player has never posted a score.
        PlayGamesPlatform.Instance.Boards[GPGSIds.leaderboard_bestarena_online].Remove("p0");
        // A retry shows the connecting panel at once; the play panel appears only after the
        // service answers a few frames later.
        lobby.try_connecting();
        Assert.True(lobby.panel_connected_process.activeSelf);
        Frames.Run(3);
        Assert.True(lobby.panel_play.activeSelf);
        Assert.False(lobby.preload_panel.activeSelf);
        // With no entry for p0, LoadScores gives a null PlayerScore, and the lobby shows the
        // rating as 0.
        Assert.Equal("E139 <COLOR=SILVER>0</COLOR>", lobby.t_my_rating.text);
    }

    [Fact]
    public void FindingAMatchOffersItAndAsksForTheArenaScene()
    {
        var lobby = Lobby();
        lobby.press_find_game();
        Assert.Equal("quick", Client.Asked.Last());
        Assert.True(lobby.findinggame_panel.activeSelf);
        // The back button stays hidden while the search runs.
        Assert.False(lobby.btn_back.activeSelf);
        // Join reports progress as 100 × others ÷ opponents asked and connects when the two match.
        // With three asked, the third join reports 100 and then calls OnRoomConnected(true), which
        // swaps the search panel for the offer.
        for (int i = 1; i < 4; i++) Client.Join(new Participant { ParticipantId = "p" + i, DisplayName = "Rival" + i });
        Assert.False(lobby.findinggame_panel.activeSelf);
        // The rating saved for the match is the leaderboard's 1500.
        Assert.Equal(1500, PlayerPrefs.GetInt("mymmrt"));
        var offer = lobby.now_gameaccept_panel.GetComponent<mm_arena_game_accept_scripts>();
        Assert.Equal("E145", offer.t_label_ready.text);
        // Accepting the offer stores game id 3, and loading asks for scene 19, the arena.
        offer.StartLoadGame();
        Assert.Equal(3, PlayerPrefs.GetInt("IdGame"));
        var loader = Clone("SceneReloader_Scripts").GetComponent<SceneReloader_Scripts>();
        loader.LoadScene();
        Assert.Equal(19, UnityEngine.SceneManagement.SceneManager.Requested);

        lobby.press_call_frend();
        Assert.Equal("invite", Client.Asked.Last());
        // Invite stores the invitation and calls the delegate the lobby registered in the
        // configuration, with shouldAutoAccept false.
        Client.Invite(new Invitation { InvitationId = "inv1", Inviter = new Participant { DisplayName = "Ace" }, Variant = 2 });
        Assert.True(lobby.mes_has_invite.activeSelf);
        // GetAllInvitations answers with a snapshot a frame later, so a frame runs before the rows
        // are read.
        lobby.press_show_invites();
        Frames.Run();
        var row = Rows<mm_arena_invite_prefab_scripts>(lobby.prefab_invites).Single();
        Assert.Equal("E137 \n<COLOR=ORANGE>ACE</COLOR>", row.t_invite_text.text);
        row.press_accept_invite();
        var ask = Clone("mm_arena_invite_accept_panel_scripts").GetComponent<mm_arena_invite_accept_panel_scripts>();
        Assert.Equal("ACE E142", ask.label_panel.text);
        // Declining records "decline inv1" and drops the invitation; after a frame the list has no
        // rows.
        ask.press_decline();
        Assert.Equal("decline inv1", Client.Asked.Last());
        Frames.Run();
        Assert.Empty(Rows<mm_arena_invite_prefab_scripts>(lobby.prefab_invites));
        Client.Invite(new Invitation { InvitationId = "inv2", Inviter = new Participant { DisplayName = "Bob" }, Variant = 2 });
        lobby.press_show_invites();
        Frames.Run();
        Rows<mm_arena_invite_prefab_scripts>(lobby.prefab_invites).Single().press_accept_invite();
        // Accepting records "accept inv2". AcceptInvitation also reopens the room with only the
        // local player.
        Clone("mm_arena_invite_accept_panel_scripts").GetComponent<mm_arena_invite_accept_panel_scripts>().press_accept();
        Assert.Equal("accept inv2", Client.Asked.Last());
    }

    [Fact]
    public void AnOfferIsDroppedWhenAPlayerLeavesBeforeTheMatch()
    {
        var lobby = Lobby();
        lobby.press_find_game();
        for (int i = 1; i < 4; i++) Client.Join(new Participant { ParticipantId = "p" + i, DisplayName = "Rival" + i });
        var offer = lobby.now_gameaccept_panel;
        // Leave throws if the id is not in the room. Here p2 goes before the match, and the
        // listener gets OnParticipantLeft and then OnPeersDisconnected.
        Client.Leave("p2");
        Frames.Run();
        // A destroyed Unity object converts to false, so this shows the offer panel is gone after
        // the frame.
        Assert.False(offer);
        Assert.Equal("leave", Client.Asked.Last());
        Assert.True(lobby.btn_back.activeSelf);
    }

    static arena_players_ui_scripts Hud(arena_go go) { return go.ui_player_interface.GetComponent<arena_players_ui_scripts>(); }
    /// <summary>
    /// The warrior index equals the participant number, so 0 is the local fighter.
    /// </summary>
    static mp_warrior_scripts Fighter(arena_go go, int id) { return go.PlayerWarriors[id].GetComponent<mp_warrior_scripts>(); }

    [Fact]
    public void NetworkMessagesDriveTheOtherPlayersAndTheGameSendsItsOwn()
    {
        var go = Match();
        var rival = Fighter(go, 1);
        // With the chat panel hidden, an incoming line counts as unread, which makes the counter
        // 1.
        Hud(go).chatpanel.SetActive(false);
        // The assertions show each kind's effect: stn sets the name, mhp health, sap position, ar
        // armour, wn weapon and chgtrg the attack target's index.
        foreach (var m in new[] { "stn&1&Bear", "mhp&1&250", "sap&1&10&20", "ar&1&5", "wn&1&3", "chgtrg&1&2", "chat&1&hello" })
            Client.Receive("p1", m);
        Assert.Equal("Bear", go.Players[1].name_stalker);
        Assert.Equal(250, rival.health);
        Assert.Equal(new Vector2(10, 20), rival.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new[] { 5, 3 }, new[] { rival.Index_Armore, rival.Index_Weapon });
        Assert.Same(go.PlayerWarriors[2].transform, rival.attack_target);
        Assert.Contains("<color=orange>Bear</color> <color=grey>(Rival1):</color> hello", Hud(go).t_text_chat.text);
        Assert.Equal("1", Hud(go).t_countmes.text);

        // The rival moves from x 10 to 18 in the ten frames before wrs stops it. That is 8 units,
        // the same distance the local fighter covers under the joystick in the HUD test.
        Client.Receive("p1", "wrm&1&1&0");
        Frames.Run(10);
        Client.Receive("p1", "wrs&1");
        Frames.Run(10);
        Assert.Equal(18, rival.GetComponent<RectTransform>().anchoredPosition.x, 3);
        Client.Receive("p1", "wastr&1");
        Assert.True(rival.attack);
        Client.Receive("p1", "wastp&1");
        Assert.False(rival.attack);

        // pdth marks the player as lost at once; its actor is destroyed after a frame.
        Client.Receive("p2", "pdth&2");
        Frames.Run();
        Assert.True(go.Players[2].lose);
        Assert.False(go.Players[2].actor);
        Client.Receive("p3", "blow&start");
        Assert.True(go.blow);
        Assert.True(go.blow_preab.activeSelf);

        // Passing false sends the message unreliably, and it is recorded as (false, text).
        arena_listener.send_message("chat&0&hi", false);
        Assert.Equal((false, "chat&0&hi"), Client.Sent.Last());
    }

    [Fact]
    public void PlayersWhoLeaveAreOutAndTheLastOneStandingWins()
    {
        var go = Match();
        // p2 sits in HUD row 1, since the rows hold ids 1, 2 and 3.
        Client.Leave("p2");
        Assert.True(go.Players[2].lose);
        Assert.Equal("<color=orange>Arena</color>\nRival2 left the match", Clone("Message_Scripts").GetComponent<Message_Scripts>().t_message.text);
        Assert.True(Hud(go).other_data_player[1].death_object.activeSelf);
        Assert.False(go.gameover);
        var first = Clone("Message_Scripts").GetComponent<Message_Scripts>();
        // The second leave message is chained as NextMessage and shows only once the first is
        // closed.
        Client.Leave("p1");
        var next = first.NextMessage;
        Assert.False(next.activeSelf);
        first.close_message();
        Assert.True(next.activeSelf);
        // With all three others gone, the local player is the last one standing: the game ends in
        // victory and leaves the room.
        Client.Leave("p3");
        Assert.True(go.gameover);
        Assert.Equal("leave", Client.Asked.Last());
        Assert.Contains("SURVIVED: VICTORY", Clone("arena_game_over_scripts").GetComponent<arena_game_over_scripts>().t_first_end_status.text);
    }

    [Fact]
    public void HudHealsAttacksChatsAndPauses()
    {
        var go = Match();
        var me = Fighter(go, 0);
        var hud = Hud(go);
        Assert.Equal("Wolf", hud.t_my_name.text);
        Assert.Equal(new[] { 1, 2, 3 }, hud.other_data_player.Select(d => d.idplayerid));

        // Slot 0 holds kit 1, one of the medkits.
        me.health = 200;
        me.Inventory[0] = new InventItem_Class { TagItem = "Equip", Id = 1, CountItems = 1 };
        // The kit leaves the slot at once, and the healing panel appears a frame later. endheal
        // brings health to 500, announces it as mhp&0&500 and moves the slider.
        hud.press_heal();
        Assert.Equal("", me.Inventory[0].TagItem);
        Frames.Run();
        var heal = go.now_healer.GetComponent<arena_healpfb_scripts>();
        Assert.Equal("HEALING", heal.t_label.text);
        heal.endheal();
        Assert.Equal(500, me.health);
        Assert.Equal("mhp&0&500", Client.Sent.Last().text);
        Assert.Equal(500, hud.hp_slider.value);

        // The first press only picks warrior 1, moves the targeter onto it and sends chgtrg&0&1.
        // Attacking starts on a press made while a target is set.
        hud.press_attack_start();
        Assert.False(me.attack);
        Assert.Same(go.PlayerWarriors[1].transform, me.attack_target);
        Assert.Same(go.PlayerWarriors[1].transform, go.m_shooter_targeter.parent);
        Assert.Equal("chgtrg&0&1", Client.Sent.Last().text);
        // change_target steps to warrior 2.
        hud.change_target();
        Assert.Same(go.PlayerWarriors[2].transform, me.attack_target);
        hud.press_attack_start();
        Assert.True(me.attack);
        Assert.Equal(2, Sent("wastr").Length);
        Assert.StartsWith("sap&0&", Client.Sent.Last().text);
        hud.press_attack_stop();
        Assert.False(me.attack);

        // Dragging with the mouse at x 10 sends wrm&0&1&0. After ten frames, ending the drag sends
        // wrs&0 and then the position 8,0.
        Input.mousePosition = new Vector3(10, 0, 0);
        Frames.Send(go.Joystick, "OnDrag", (object)null);
        Assert.Equal("wrm&0&1&0", Client.Sent.Last().text);
        Frames.Run(10);
        Frames.Send(go.Joystick, "OnEndDrag", (object)null);
        Input.mousePosition = default;
        Assert.Equal(new[] { "wrs&0", "sap&0&8&0" }, Client.Sent.TakeLast(2).Select(m => m.text));

        // The player's own line leaves no unread count, while an incoming one with the panel
        // hidden sets it to 1. With mute on, a further line raises no new-message mark.
        hud.chatpanel.SetActive(false);
        hud.if_chat.text = "hi";
        hud.press_send_message();
        Assert.Equal("chat&0&hi", Sent("chat").Single());
        Assert.Equal("", hud.t_countmes.text);
        Client.Receive("p1", "chat&1&yo");
        Assert.Equal("1", hud.t_countmes.text);
        hud.press_chat();
        Assert.False(hud.newmes.activeSelf);
        hud.chatpanel.SetActive(false);
        hud.tgl_mute.isOn = true;
        hud.mute_change();
        Client.Receive("p1", "chat&1&yo");
        Assert.False(hud.newmes.activeSelf);

        go.PlayerWarriors[1].transform.position = new Vector3(3, 2, 0);
        // pdn(0) looks at the first other-player row, id 1, so the camera drifts to warrior 1 at x
        // 3 and the follow target is cleared. pup gives the follow back to the local fighter.
        hud.pdn(0);
        Frames.Run(100);
        Assert.Equal(3, Camera.main.transform.position.x, 2);
        Assert.Null(Camera.main.GetComponent<Camera2DFollow>().look_target);
        hud.pup();
        Assert.Same(me.transform, Camera.main.GetComponent<Camera2DFollow>().look_target);

        hud.press_pause();
        Frames.Run();
        var pause = Clone("arena_pause_scripts").GetComponent<arena_pause_scripts>();
        Assert.Equal("LEAVE THE MATCH?", pause.t_sure_exit.text);
        // Leaving through pause records "leave" and reloads scene 0. A frame later the static
        // arena_go.argo has been cleared.
        pause.press_exit_yes();
        Assert.Equal("leave", Client.Asked.Last());
        Assert.Equal(0, Clone("SceneReloader_Scripts").GetComponent<SceneReloader_Scripts>().IdSceneLoad);
        Frames.Run();
        Assert.Null(arena_go.argo);
    }

    // A list's row template, inactive in its list, pointing at its panel.
    static GameObject Template<T>(Transform list, GameObject panel) where T : MonoBehaviour
    {
        var item = Build<T>("Item");
        // T must have a public MainPanel field; otherwise GetField returns null and SetValue
        // throws.
        typeof(T).GetField("MainPanel").SetValue(item, panel);
        item.transform.SetParent(list);
        // The filled row becomes the list's template; its copies are the siblings that Rows reads.
        return Ui(item).gameObject;
    }

    static InventItem_Class Item(string tag, int id, int count = 1) { return new InventItem_Class { TagItem = tag, Id = id, CountItems = count }; }

    static GameObject Spot<T>(string tag) where T : MonoBehaviour
    {
        var spot = Make<T>(tag).gameObject;
        // The tag lets the fighter tell a trader, stash, anomaly or safe spot apart when the
        // collider enters its trigger.
        spot.tag = tag;
        spot.AddComponent<CircleCollider2D>();
        return spot;
    }

    static void DoubleClick(Component row)
    {
        // Two clicks with no frame between them. Rows in the tests equip, use or select their item
        // on this pair.
        Frames.Send(row.gameObject, "OnPointerClick", (object)null);
        Frames.Send(row.gameObject, "OnPointerClick", (object)null);
    }

    // The match with the inventory, trade, stash and search panels that the HUD opens, and the local player's
    // fighter with gun 1, some seconds into the match.
    mp_warrior_scripts Gear(arena_go go)
    {
        var inv = Prefab<arena_inventory_scripts>();
        inv.Pf_cont = Template<arena_inventory_item_scripts>(inv.InventRc, inv.gameObject);
        // The description panel needs an Animator, and the stash panel gets one below so its
        // "close" trigger can be asserted.
        inv.DescriptionPanel.gameObject.AddComponent<Animator>();
        go.prefab_invent = inv.gameObject;
        var trade = Prefab<arena_tradepanel_scripts>();
        trade.Pref_my_item = Template<arena_tradepanel_item_scripts>(trade.MyInvRc, trade.gameObject);
        trade.Pref_trad_item = Template<arena_tradepanel_item_scripts>(trade.TrInvRc, trade.gameObject);
        trade.panel_buy_sell.SetActive(false);
        Hud(go).prefab_trade_panel = trade.gameObject;
        var stash = Prefab<arena_secret_getpanel_scripts>(typeof(Animator));
        stash.pref_item = Template<arena_inventory_item_scripts>(Child<Transform>(stash), stash.gameObject);
        Hud(go).prefab_secretpanel = stash.gameObject;
        Hud(go).pref_artfind = Prefab<arena_artfindindpref_scripts>().gameObject;
        // Thirty frames pass so the match is some seconds in before the gear is used.
        Frames.Run(30);
        var me = Fighter(go, 0);
        // Gun 1, so the inventory's label reads WEAPON: GUN1.
        me.Index_Weapon = 1;
        return me;
    }

    [Fact]
    public void InventoryEquipsAndUsesItemsAndTheTraderBuysAndSellsButNotPaidWeapons()
    {
        var go = Match();
        var me = Gear(go);
        me.Inventory[0] = Item("Weapon", 2);
        me.Inventory[1] = Item("Equip", 0);
        Hud(go).press_inventory();
        Frames.Run();
        var inv = Clone("arena_inventory_scripts").GetComponent<arena_inventory_scripts>();
        Assert.Equal("WEAPON: GUN1", inv.t_wpn_label.text);
        var rows = Rows<arena_inventory_item_scripts>(inv.Pf_cont);
        Assert.Equal(new[] { "Weapon", "Equip" }, rows.Select(r => r.TagItem));
        // Equipping gun 2 swaps it with the held gun 1: slot 0 now holds Id 1, and wn&0&2 goes
        // out.
        DoubleClick(rows[0]);
        Assert.Equal(2, me.Index_Weapon);
        Assert.Equal(1, me.Inventory[0].Id);
        Assert.Equal("wn&0&2", Client.Sent.Last().text);
        Assert.Equal("WEAPON: GUN2", inv.t_wpn_label.text);
        Frames.Run();
        // Using kit 0 heals 150 and empties slot 1; after a frame the inventory panel is gone.
        DoubleClick(Rows<arena_inventory_item_scripts>(inv.Pf_cont).Single(r => r.TagItem == "Equip"));
        Assert.Equal(150, go.now_healer.GetComponent<arena_healpfb_scripts>().health_added);
        Assert.Equal("", me.Inventory[1].TagItem);
        Frames.Run();
        Assert.False(inv);

        go.Money = 1500;
        var trader = Spot<Trader_Scripts>("trader");
        trader.GetComponent<Trader_Scripts>().ArrayItems = new[] { Item("Weapon", 3), Item("Weapon", 6), Item("Armore", 5) };
        // Entering the trader's trigger sets the trader and shows the trade button.
        Frames.Send(me.gameObject, "OnTriggerEnter2D", trader.GetComponent<Collider2D>());
        Assert.True(Hud(go).btn_trade.activeSelf);
        Hud(go).press_trade();
        Frames.Run();
        var trade = Clone("arena_tradepanel_scripts").GetComponent<arena_tradepanel_scripts>();
        Assert.Equal("Wolf\n1500 RUB", trade.t_my_name.text);
        var offers = Rows<arena_tradepanel_item_scripts>(trade.Pref_trad_item);
        Assert.Equal(new[] { 3, 6, 5 }, offers.Select(r => r.Id));
        DoubleClick(offers[1]);
        Assert.False(trade.panel_buy_sell.activeSelf);
        Assert.EndsWith("This weapon needs the full version", Clone("Message_Scripts").GetComponent<Message_Scripts>().t_message.text);
        // Gun 3 costs 1000: money goes from 1500 to 500. Selling it back brings money to 1000.
        DoubleClick(offers[0]);
        Assert.Equal("1000 RUB", trade.t_sbp_price_item.text);
        trade.press_buy_now();
        Assert.Equal(500, go.Money);
        Assert.Contains(me.Inventory, i => i.TagItem == "Weapon" && i.Id == 3);
        Frames.Run();
        DoubleClick(Rows<arena_tradepanel_item_scripts>(trade.Pref_my_item).Single(r => r.Id == 3));
        trade.press_sel_now();
        Assert.Equal(1000, go.Money);
        Assert.DoesNotContain(me.Inventory, i => i.TagItem == "Weapon" && i.Id == 3);
        trade.press_buy_now();
        trade.press_buy_now();
        Assert.Equal(0, go.Money);
        Assert.Equal("Wolf\n0 RUB", trade.t_my_name.text);
        Frames.Send(me.gameObject, "OnTriggerExit2D", trader.GetComponent<Collider2D>());
        Assert.Null(Hud(go).nowtrader);
    }

    [Fact]
    public void StashesGiveTheirLootAndAnomaliesTheirArtifacts()
    {
        var go = Match();
        var me = Gear(go);
        var stash = Spot<Trader_Scripts>("secret");
        // Two of kit 1 in one stack show as "KIT1 (2)".
        stash.GetComponent<Trader_Scripts>().ArrayItems = new[] { Item("Equip", 1, 2) };
        Frames.Send(me.gameObject, "OnTriggerEnter2D", stash.GetComponent<Collider2D>());
        Hud(go).press_trade();
        Frames.Run();
        var panel = Clone("arena_secret_getpanel_scripts").GetComponent<arena_secret_getpanel_scripts>();
        Assert.Equal("KIT1 (2)", Rows<arena_inventory_item_scripts>(panel.pref_item).Single().t_count.text);
        // After two uses, each followed by a frame, the inventory holds one Equip stack of 2, the
        // stash is hidden and its panel is closing.
        Rows<arena_inventory_item_scripts>(panel.pref_item).Single().use_arena();
        Frames.Run();
        Rows<arena_inventory_item_scripts>(panel.pref_item).Single().use_arena();
        Frames.Run();
        Assert.Equal(2, me.Inventory.Single(i => i.TagItem == "Equip").CountItems);
        Assert.False(stash.activeSelf);
        Assert.Contains("close", panel.GetComponent<Animator>().Triggers);

        var anomaly = Spot<Anomalies_Scripts>("anomaly");
        anomaly.GetComponent<Anomalies_Scripts>().ArtHave = 3;
        anomaly.GetComponent<Anomalies_Scripts>().ArtArrayId = new[] { 7 };
        Frames.Send(me.gameObject, "OnTriggerEnter2D", anomaly.GetComponent<Collider2D>());
        // A second press while a search runs keeps the same finder.
        Hud(go).press_art_finding();
        var finder = me.nowartfinding;
        Hud(go).press_art_finding();
        Assert.Same(finder, me.nowartfinding);
        Frames.Run();
        int tries = 0;
        // The loop stops once the finder is gone. The bound of 20 makes a finder that never ends
        // fail the range check instead of looping forever.
        for (; me.nowartfinding && tries < 20; tries++)
        {
            finder.GetComponent<arena_artfindindpref_scripts>().check_to_find();
            Frames.Run();
        }
        Assert.InRange(tries, 5, 9);
        // All artifacts of id 7 that were taken are summed, and the anomaly must have lost exactly
        // that many of its 3.
        int found = me.Inventory.Where(i => i.TagItem == "Art" && i.Id == 7).Sum(i => i.CountItems);
        Assert.Equal(3 - found, anomaly.GetComponent<Anomalies_Scripts>().ArtHave);
    }

    static arena_game_over_scripts GameOverScreen() { return Clone("arena_game_over_scripts").GetComponent<arena_game_over_scripts>(); }

    [Fact]
    public void TheStormComesKillsThoseOutsideTheSafeZoneAndTheSurvivorWinsAndIsRewarded()
    {
        // The local player starts the board at 2500, so the rating after the match is read against
        // that.
        PlayGamesPlatform.Instance.Boards[GPGSIds.leaderboard_bestarena_online] = new System.Collections.Generic.Dictionary<string, long> { { "p0", 2500 } };
        var go = Match();
        var hud = Hud(go);
        hud.blow_message.SetActive(false);
        go.TimGameMin = 0.1f;
        go.mm_toblow = 41;
        Frames.Run(6);
        Assert.Equal("STORM IN 40 MINUTES", hud.t_blow_mes_timer.text);
        Assert.True(hud.blow_message.activeSelf);
        go.safezoneobj.tag = "safezone";
        // The tagged safe zone's collider entering the local warrior's trigger puts the player
        // inside it.
        Frames.Send(go.PlayerWarriors[0], "OnTriggerEnter2D", go.safezoneobj.AddComponent<CircleCollider2D>());
        Assert.Equal("YOU ARE IN THE SAFE ZONE", hud.t_blow_mis_label.text);
        go.mm_toblow = 1;
        Frames.Run(6);
        // Once the storm starts, blow&start has been sent exactly once.
        Assert.Equal("blow&start", Sent("blow").Single());
        Assert.True(go.blow_preab.activeSelf);

        Frames.Send(go.blow_preab, "kills_warriors");
        // Only the local player, inside the safe zone, survives the storm.
        Assert.Equal(new[] { false, true, true, true }, go.Players.Select(p => p.lose));
        Assert.Equal(9999, go.Players[3].id_killerme);
        Frames.Run();
        Assert.False(go.Players[3].actor);
        Assert.False(go.gameover);
        // With one kill credited, the end of the storm pays +2000 money and 15 experience and
        // lifts the board from 2500 to 2555.
        go.Players[0].killed_stalker = 1;
        go.blow_preab.GetComponent<arena_blowout_scripts>().end_game();
        Frames.Run();
        Assert.Contains("SURVIVED: VICTORY", GameOverScreen().t_first_end_status.text);
        Assert.Equal("MONEY\n+2000", GameOverScreen().t_money.text);
        Assert.Equal(2000, PlayerPrefs.GetInt("pfmn"));
        Assert.Equal(15, PlayerPrefs.GetInt("pfexp"));
        Assert.Equal(2555, PlayGamesPlatform.Instance.Boards[GPGSIds.leaderboard_bestarena_online]["p0"]);
        Assert.Equal("leave", Client.Asked.Last());
    }

    [Fact]
    public void TheStormKillsThePlayerOutsideTheSafeZoneWithoutLeavingTheRoom()
    {
        var go = Match();
        // Starting the storm directly leaves the local player outside the safe zone.
        go.start_blow();
        Frames.Send(go.blow_preab, "kills_warriors");
        Assert.Contains("KILLED BY THE STORM", GameOverScreen().t_secont_end_status.text);
        // The player dies but the room is kept: the last request is still the "quick" made at the
        // start, and time stays stopped.
        Assert.Equal("quick", Client.Asked.Last());
        Assert.Equal(0, Time.timeScale);
        // The player had no score on the board yet: the lowest rating, 1, is the first one posted.
        Frames.Run();
        Assert.Equal(1, PlayGamesPlatform.Instance.Boards[GPGSIds.leaderboard_bestarena_online]["p0"]);
    }

    [Fact]
    public void ShotsWoundAndKillTheTargetAndTheKilledPlayerLoses()
    {
        var go = Match();
        // Gun 0 gets a bullet prefab before Refresh_Weapon.
        go.prefab_items.GetComponent<Items>().all_weapon[0].Bullet = Prefab<arena_bullet_scripts>().gameObject;
        var me = Fighter(go, 0);
        var rival = Fighter(go, 1);
        me.Refresh_Weapon();
        // At x 30 the rival is within the guns' reach of 50.
        rival.GetComponent<RectTransform>().anchoredPosition = new Vector2(30, 0);
        // The first press picks the target and the second attacks; after a frame the rival's
        // health is 420 and a bullet exists.
        Hud(go).press_attack_start();
        Hud(go).press_attack_start();
        Frames.Run();
        Assert.Equal(420, rival.health);
        var bullet = Clone("arena_bullet_scripts");
        Assert.True(bullet);
        // A bullet hitting a Block spot is gone after a frame.
        Frames.Send(bullet, "OnTriggerEnter2D", Spot<Image>("Block").AddComponent<CircleCollider2D>());
        Frames.Run();
        Assert.False(bullet);

        // After 350 more frames of firing the rival has died. The kill is credited to the local
        // player, and HUD row 0 shows its death.
        Frames.Run(350);
        Assert.True(go.Players[1].lose);
        Assert.False(go.Players[1].actor);
        Assert.Equal(1, go.Players[0].killed_stalker);
        Assert.True(Hud(go).other_data_player[0].death_object.activeSelf);
        Assert.False(go.gameover);

        // Fatal damage credited to player 2 sends pdth&0 once, ends the game naming Stalker2 with
        // its icon and leaves the room.
        me.GetDamage(1000, 2);
        Assert.Equal(new[] { "pdth&0" }, Sent("pdth"));
        Assert.True(go.gameover);
        Assert.Equal("KILLED BY\n<SIZE=9>STALKER2</SIZE>", GameOverScreen().t_secont_end_status.text);
        Assert.Same(go.Players[2].icon_player, GameOverScreen().ic_killer.sprite);
        Assert.Equal("leave", Client.Asked.Last());
    }
}
