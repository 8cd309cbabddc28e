// SCAFFOLD issue 7: Google Play Games declarations so that the build compiles; to be written as the stand-in.
using System;
using System.Collections.Generic;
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
        public enum InvType { RealTime, TurnBased }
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
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection { Public, Social }
    public enum LeaderboardStart { TopScores, PlayerCentered }
    public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }
    public class LeaderboardScoreData
    {
        public IScore PlayerScore { get; set; }
        public IScore[] Scores { get; set; }
    }
    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation, bool shouldAutoAccept);
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() { return this; }
            public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate) { return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Multiplayer;

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }
        public static PlayGamesPlatform Activate() { return Instance; }
        public IRealTimeMultiplayerClient RealTime { get; set; }
        public void Authenticate(Action<bool> callback, bool silent) { }
        public string GetUserDisplayName() { return ""; }
        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback) { }
        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback) { }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback) { }
        public static void LoadUsers(string[] userIds, Action<IUserProfile[]> callback) { }
    }
}
