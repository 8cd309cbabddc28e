/*
 * Connects the arena to Google Play Games real-time multiplayer. The static methods start or join
 * a room through PlayGamesPlatform.Instance.RealTime and hand over one shared listener, so every
 * room callback reaches the same instance. Incoming bytes are decoded as UTF-8 and passed to
 * AcceptNewData, which splits them into a command and fields and applies them to arena_go.argo.
 * The static game_stage_scene field is set by matchmaking and by the game-start command, and the
 * room callbacks read it to decide whether to decline the offer or drop a player from the running
 * game.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi;

using static mm_arena_scripts;


public class arena_listener : RealTimeMultiplayerListener
{
    private static Dictionary<string, int> pc;
    /// <summary>
    /// This single instance is given to every matchmaking call, so all callbacks share the static
    /// state below.
    /// </summary>
    private static arena_listener Listentr = new arena_listener();//слушатель
    /// <summary>
    /// Set to 1 by the matchmaking methods, to 2 by the "rtg" command, and back to 0 only in
    /// OnLeftRoom.
    /// </summary>
    private static int game_stage_scene = 0;//0-main,1-предложение,2-игра

    //прием всех данних
    public static void AcceptNewData(string Message = "")
    {
        int id_pl;//id участника

        // The message is a command followed by fields, separated by '&'. For example,
        // "sap&1&2,5&3" gives ["sap","1","2,5","3"]. An unknown or empty command matches no case,
        // so nothing happens.
        string[] datas = Message.Split('&');   
        switch (datas[0])
        {
            //старт гри
            case "rtg":
                // Moving to stage 2 here sends later peer disconnects to player_leav instead of
                // the accept panel.
                game_stage_scene = 2;

                // int.Parse throws on a non-numeric field, and the exception leaves AcceptNewData.
                id_pl = int.Parse(datas[1]);//id
                int lp = int.Parse(datas[2]);//lvl at arena
                int p = int.Parse(datas[3]);//pos in arena for warrior
                arena_go.argo.player_connected(id_pl, lp, p);
           
               

                break;
            //установить имя штенду
            case "stn":
                id_pl = int.Parse(datas[1]);//id
                string nick = datas[2];
                arena_go.argo.set_stk_name(id_pl, nick);

                break;

            //установить hp
            case "mhp":
                id_pl = int.Parse(datas[1]);//id
                int h = int.Parse(datas[2]);

                // The player id comes from the message text, not from the sender, so it must be a
                // valid key in Players.
                arena_go.argo.Players[id_pl].actor.health = h;

                break;
            //смерть
            case "pdth":
                id_pl = int.Parse(datas[1]);//id
                arena_go.argo.Players[id_pl].actor.Death();

                break;

            //установить позицыю
            case "sap":
                id_pl = int.Parse(datas[1]);//id
                // Commas are turned into dots before invariant parsing, so "2,5" and "2.5" both
                // give 2.5.
                float x = float.Parse(datas[2].Replace(',', '.'), CultureInfo.InvariantCulture);//x
                float y = float.Parse(datas[3].Replace(',', '.'), CultureInfo.InvariantCulture);//y
                arena_go.argo.set_actor_position(id_pl, x, y);

                break;
            //пришло смс
            case "chat":
                id_pl = int.Parse(datas[1]);//id
                string mes = datas[2];

                arena_go.argo.set_message_to_chat(id_pl, mes);

                break;

            // движение
            case "wrm":
                id_pl = int.Parse(datas[1]);//id
                float mx = float.Parse(datas[2].Replace(',', '.'), CultureInfo.InvariantCulture);
                float my = float.Parse(datas[3].Replace(',', '.'), CultureInfo.InvariantCulture);

                arena_go.argo.Players[id_pl].actor.mp_move_start(mx, my);
                break;
            case "wrs":
                id_pl = int.Parse(datas[1]);//id
                   
                arena_go.argo.Players[id_pl].actor.mp_move_stop();
                break;

            //шторм
            case "blow":
                arena_go.argo.start_blow();
                break;
            //атака
            case "wastr":
                id_pl = int.Parse(datas[1]);//id

                arena_go.argo.Players[id_pl].actor.attack=true;

                break;
            case "wastp":
                id_pl = int.Parse(datas[1]);//id

                arena_go.argo.Players[id_pl].actor.attack = false;

                break;
            //цель атаки
            case "chgtrg":
                id_pl = int.Parse(datas[1]);//id
                int id_traget = int.Parse(datas[2]);

                // The target is looked up in PlayerWarriors, which is a different collection from
                // Players.
                arena_go.argo.Players[id_pl].actor.attack_target = arena_go.argo.PlayerWarriors[id_traget].transform;

                break;
            //броня
            case "ar":
                id_pl = int.Parse(datas[1]);//id
                // The index is set before Refresh_Armore so the refresh uses the new value.
                arena_go.argo.Players[id_pl].actor.Index_Armore = int.Parse(datas[2]);
                arena_go.argo.Players[id_pl].actor.Refresh_Armore();

                break;
            //оружие
            case "wn":
                id_pl = int.Parse(datas[1]);//id
                arena_go.argo.Players[id_pl].actor.Index_Weapon = int.Parse(datas[2]);
                arena_go.argo.Players[id_pl].actor.Refresh_Weapon();

                break;



        }
    }

    //отправить всем
    public static void send_message(string Message = "", bool reliablemes = false)
    {
        //кодируем данные
        byte[] data = System.Text.Encoding.UTF8.GetBytes(Message);
        //отправляем
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(reliablemes, data);
        
    }

    /// <summary>
    /// The arguments ask for at least 3 and at most 3 opponents with variant 2, so only four-player
    /// rooms of that variant match.
    /// </summary>
    public static void CreateQuickGame()//квик игра
    {
        game_stage_scene = 1;
        //ищем игру
                
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(3, 3, 2, Listentr);
    }

    public static void CreateWithInvitationScreen()//пригласить друга
    {
        game_stage_scene = 1;
        //ищем игру
        PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(3, 3, 2, Listentr);
    }

    //принять пригласительное
    public static void AcceptFromInbox()
    {
        game_stage_scene = 1;
        PlayGamesPlatform.Instance.RealTime.AcceptFromInbox(Listentr);
    }

    //принять приглашения
    public static void AcceptInvitation(string invitationId)
    {
        game_stage_scene = 1;
        PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitationId, Listentr);
    }

    //откланить предложения
    public static void DeclineInvite(string invitationId)
    {
        // Declining leaves game_stage_scene unchanged.
        PlayGamesPlatform.Instance.RealTime.DeclineInvitation(invitationId);
    }

    #region переопределения
    public void OnRoomSetupProgress(float percent)
    {
    }
    public void OnRoomConnected(bool success)
    {
        // A failed connection does nothing here.
        if (success)
        {
            mm_arena_scripts.mmarena_cls.game_is_ready();
        }
    }
    public void OnLeftRoom()
    {
        // The gameover check makes game_over_i_lave run only once. The stage is reset to 0 and
        // argo is cleared afterwards.
        if (game_stage_scene == 2 && arena_go.argo.gameover == false)
        {
            arena_go.argo.gameover = true;
            arena_go.argo.game_over_i_lave();
            game_stage_scene = 0;   
            arena_go.argo = null;//для полного отключения    
        }

    }
    public void OnPeersConnected(string[] peers)
    {
    }
    public void OnParticipantLeft(Participant participant)
    {
    }
    public void OnPeersDisconnected(string[] peers)
    {
        // If a peer drops while the offer is still open, the accept panel is declined, but only if
        // that panel exists.
        if (game_stage_scene == 1)
        {
            if(mmarena_cls.now_gameaccept_panel) mmarena_cls.now_gameaccept_panel.GetComponent<mm_arena_game_accept_scripts>().press_decline_game();
        }
        //обработка ухода игрока с сессии
        if (game_stage_scene == 2)
        {           
            
            arena_go.argo.player_leav(peers);

         

        }
    }
    public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
    {
        // читаем данные
        string CurMessageText = System.Text.Encoding.UTF8.GetString(data);
        // Reliable and unreliable messages go through the same path, and senderId is not passed
        // on.
        AcceptNewData(CurMessageText);


    }
    #endregion
}
