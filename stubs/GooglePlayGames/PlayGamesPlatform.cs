// Stand-in for the Google Play Games plug-in: sign-in as PLAYGAMES_USER (unset: sign-in fails) and one real-time room in this process, whose opponent the host plays.
using System;
using System.Linq;
using System.Text;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public string userName { get { return authenticated ? Environment.GetEnvironmentVariable("PLAYGAMES_USER") : string.Empty; } }
        public string id { get { return authenticated ? "me" : string.Empty; } }
        public bool authenticated { get; internal set; }
        public Texture2D image { get { return new Texture2D(96, 96) { name = "avatar" }; } }

        /// <summary>
        /// Sign-in succeeds only when PLAYGAMES_USER is set and never shows a dialog, unlike the
        /// plug-in, which signs in through Google Play.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAYGAMES_USER"));
            callback(authenticated);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public ILocalUser localUser { get { return user; } }
        public RealTimeMultiplayerClient RealTime { get; } = new RealTimeMultiplayerClient();

        public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }

        /// <summary>A fresh, signed-out service with an empty room.</summary>
        public static void Reset() { Instance = new PlayGamesPlatform(); Social.Active = null; }

        public bool IsAuthenticated() { return user.authenticated; }
        public void Authenticate(Action<bool> callback, bool silent) { user.Authenticate(callback); }
        public void SignOut() { user.authenticated = false; }
        public string GetUserImageUrl() { return string.Empty; }
    }

    public class RealTimeMultiplayerClient
    {
        RealTimeMultiplayerListener listener;

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) { Join(listener); }
        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) { Join(listener); }

        /// <summary>
        /// The room connects at once with one fixed opponent and fails only when signed out,
        /// whereas the plug-in matches real players over the network and reports progress
        /// asynchronously.
        /// </summary>
        void Join(RealTimeMultiplayerListener newListener)
        {
            listener = newListener;
            listener.OnRoomSetupProgress(20f);
            if (!PlayGamesPlatform.Instance.IsAuthenticated()) { listener.OnRoomConnected(false); return; }
            listener.OnPeersConnected(new[] { "opponent" });
            listener.OnRoomConnected(true);
        }

        /// <summary>
        /// Messages are only logged and reach no one, unlike the plug-in, which sends them to the
        /// other participants in the room.
        /// </summary>
        public void SendMessageToAll(bool reliable, byte[] data)
        {
            bool text = data.All(b => b >= 32 && b < 127);
            Debug.Log("send: " + (text ? Encoding.UTF8.GetString(data) : string.Join(" ", data)));
        }

        public void LeaveRoom()
        {
            RealTimeMultiplayerListener left = listener;
            listener = null;
            if (left != null) left.OnLeftRoom();
        }

        /// <summary>The opponent's next message, from the host.</summary>
        public void Receive(byte[] data)
        {
            if (listener != null) listener.OnRealTimeMessageReceived(true, "opponent", data);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() { return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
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
}
