// Stand-in for the Google Play Games plugin (GooglePlayGames, its BasicApi and Multiplayer namespaces) and for
// UnityEngine.Social: sign-in answers for one local player while there is network; leaderboards keep the scores
// reported; a real-time room holds the participants that the host or a test puts in
// it, keeps what the game sends to all, and calls the game's own RealTimeMultiplayerListener as the service would.
// The service's answers to the game's requests come at the end of the next frame. Not Google's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public string DisplayName { get; set; }
        public string ParticipantId { get; set; }
    }

    public class Invitation
    {
        public string InvitationId { get; set; }
        public Participant Inviter { get; set; }
        public int Variant { get; set; }
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    public interface IRealTimeMultiplayerClient
    {
        void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void CreateWithInvitationScreen(uint minOpponents, uint maxOppponents, uint variant, RealTimeMultiplayerListener listener);
        void AcceptFromInbox(RealTimeMultiplayerListener listener);
        void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener);
        void DeclineInvitation(string invitationId);
        void GetAllInvitations(Action<Invitation[]> callback);
        List<Participant> GetConnectedParticipants();
        Participant GetSelf();
        void SendMessageToAll(bool reliable, byte[] data);
        void LeaveRoom();
    }

    // The real-time rooms of the service, for one local player.
    public class RealTimeClient : IRealTimeMultiplayerClient
    {
        readonly Participant self;
        RealTimeMultiplayerListener listener;
        uint opponents;
        readonly List<Invitation> invitations = new List<Invitation>();
        // Stand-in only: the room (the local player first), what the game asked for ("quick", "invite", "inbox",
        // "accept <id>", "decline <id>", "leave"), and what the game sent.
        public List<Participant> Room { get; } = new List<Participant>();
        public List<string> Asked { get; } = new List<string>();
        public List<(bool reliable, string text)> Sent { get; } = new List<(bool, string)>();

        internal RealTimeClient(Participant self) { this.self = self; }

        void Open(string asked, uint minOpponents, RealTimeMultiplayerListener listener)
        {
            Asked.Add(asked);
            this.listener = listener;
            opponents = minOpponents;
            Room.Clear();
            Room.Add(self);
        }

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) { Open("quick", minOpponents, listener); }
        public void CreateWithInvitationScreen(uint minOpponents, uint maxOppponents, uint variant, RealTimeMultiplayerListener listener) { Open("invite", minOpponents, listener); }
        public void AcceptFromInbox(RealTimeMultiplayerListener listener) { Open("inbox", 1, listener); }

        public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener)
        {
            Open("accept " + invitationId, 1, listener);
            invitations.RemoveAll(i => i.InvitationId == invitationId);
        }

        public void DeclineInvitation(string invitationId)
        {
            Asked.Add("decline " + invitationId);
            invitations.RemoveAll(i => i.InvitationId == invitationId);
        }

        public void GetAllInvitations(Action<Invitation[]> callback)
        {
            var now = invitations.ToArray();
            Frames.Later(() => callback(now));
        }

        public List<Participant> GetConnectedParticipants() { return Room.ToList(); }
        public Participant GetSelf() { return self; }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            if (Room.Count > 1) Sent.Add((reliable, Encoding.UTF8.GetString(data)));
        }

        public void LeaveRoom()
        {
            Asked.Add("leave");
            Room.Clear();
            var left = listener;
            listener = null;
            if (left != null) Frames.Later(left.OnLeftRoom);
        }

        // Stand-in only: another player joins the room; the room connects once the opponents asked for are in.
        public void Join(Participant other)
        {
            Room.Add(other);
            listener.OnPeersConnected(new[] { other.ParticipantId });
            listener.OnRoomSetupProgress(100f * (Room.Count - 1) / opponents);
            if (Room.Count - 1 == opponents) listener.OnRoomConnected(true);
        }

        // Stand-in only: another player's message reaches the game.
        public void Receive(string senderId, string text, bool reliable = true)
        {
            listener.OnRealTimeMessageReceived(reliable, senderId, Encoding.UTF8.GetBytes(text));
        }

        // Stand-in only: another player leaves the room.
        public void Leave(string participantId)
        {
            var other = Room.First(p => p.ParticipantId == participantId);
            Room.Remove(other);
            listener.OnParticipantLeft(other);
            listener.OnPeersDisconnected(new[] { participantId });
        }

        // Stand-in only: another player invites this one; the game hears of it through its invitation delegate.
        public void Invite(Invitation invitation)
        {
            invitations.Add(invitation);
            PlayGamesPlatform.Instance.config?.invitationDelegate?.Invoke(invitation, false);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection { Public }
    public enum LeaderboardStart { TopScores, PlayerCentered }
    public enum LeaderboardTimeSpan { AllTime }

    public class LeaderboardScoreData
    {
        public IScore PlayerScore { get; set; }
        public IScore[] Scores { get; set; }
    }

    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation, bool shouldAutoAccept);

    public class PlayGamesClientConfiguration
    {
        internal InvitationReceivedDelegate invitationDelegate;

        public class Builder
        {
            readonly PlayGamesClientConfiguration config = new PlayGamesClientConfiguration();
            public Builder EnableSavedGames() { return this; }
            public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate) { config.invitationDelegate = invitationDelegate; return this; }
            public PlayGamesClientConfiguration Build() { return config; }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Multiplayer;

    public class PlayGamesPlatform
    {
        class Score : IScore { public string userID { get; set; } public long value { get; set; } }
        class User : IUserProfile { public string userName { get; set; } }

        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        internal PlayGamesClientConfiguration config;
        internal bool signedIn;

        internal Participant LocalPlayer { get; } = new Participant { DisplayName = "Player", ParticipantId = "p0" };
        // Stand-in only: the other players the service knows (id to name); each leaderboard's scores (player id to score).
        public Dictionary<string, string> Users { get; } = new Dictionary<string, string>();
        public Dictionary<string, Dictionary<string, long>> Boards { get; } = new Dictionary<string, Dictionary<string, long>>();

        PlayGamesPlatform() { RealTime = new RealTimeClient(LocalPlayer); }

        // A fresh service, as at a fresh start of the game.
        internal static void ResetInstance() { Instance = new PlayGamesPlatform(); }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance.config = configuration; }
        public static PlayGamesPlatform Activate() { return Instance; }
        public IRealTimeMultiplayerClient RealTime { get; }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            Frames.Later(() => { signedIn = Frames.Online; callback(signedIn); });
        }

        public string GetUserDisplayName() { return signedIn ? LocalPlayer.DisplayName : ""; }

        internal string NameOf(string id) { return id == LocalPlayer.ParticipantId ? LocalPlayer.DisplayName : Users.TryGetValue(id, out var n) ? n : ""; }

        internal Dictionary<string, long> Board(string id)
        {
            if (!Boards.TryGetValue(id ?? "", out var board)) Boards[id ?? ""] = board = new Dictionary<string, long>();
            return board;
        }

        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
        {
            Frames.Later(() => callback(signedIn));
        }

        // Top scores are the best first; a player-centred list starts at the local player's rank. A player who has
        // posted no score has none.
        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            var ranked = Board(leaderboardId).OrderByDescending(s => s.Value).Select(s => new Score { userID = s.Key, value = s.Value }).ToList();
            int mine = ranked.FindIndex(s => s.userID == LocalPlayer.ParticipantId);
            var data = new LeaderboardScoreData
            {
                PlayerScore = mine < 0 ? null : ranked[mine],
                Scores = ranked.Skip(start == LeaderboardStart.PlayerCentered ? Math.Max(mine, 0) : 0).Take(rowCount).ToArray()
            };
            Frames.Later(() => callback(data));
        }

        internal IUserProfile UserOf(string id) { return new User { userName = NameOf(id) }; }
    }
}

namespace UnityEngine
{
    using GooglePlayGames;
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        // The leaderboard keeps the local player's best score reported.
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            // Only a signed-in player's score is kept, and the best one stays.
            bool reported = PlayGamesPlatform.Instance.signedIn;
            var scores = PlayGamesPlatform.Instance.Board(board);
            string id = PlayGamesPlatform.Instance.LocalPlayer.ParticipantId;
            if (reported) scores[id] = Math.Max(score, scores.TryGetValue(id, out var best) ? best : long.MinValue);
            Frames.Later(() => callback(reported));
        }

        public static void LoadUsers(string[] userIds, Action<IUserProfile[]> callback)
        {
            var users = userIds.Select(PlayGamesPlatform.Instance.UserOf).ToArray();
            Frames.Later(() => callback(users));
        }
    }
}
