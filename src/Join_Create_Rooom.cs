/*
 * Real-time multiplayer listener for Google Play Games. StartMatchMaking asks for a quick match
 * and passes this object as the listener, so the room and peer callbacks below come back here.
 * Each callback only logs through ShowMPStatus, and the setup-progress, participant-left and
 * message handlers do no other work.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class Join_Create_Rooom : RealTimeMultiplayerListener
{
    /// <summary>
    /// MinOpponents and MaxOpponents are both 1, so quick matches are always two-player rooms.
    /// </summary>
    private const int MinOpponents = 1;
    private const int MaxOpponents = 1;
    private const int GameVariant = 0;

    public void OnRoomConnected(bool success)
    {
        if (success)
        {
            // we're all set. Let's do whatever it is we do when we enter a game room
            ShowMPStatus("We are connected to the room! I would probably start our game now.");

        }
        else
        {
            // we encountered some error
            ShowMPStatus("Uh-oh. Encountered some error connecting to the room.");
        }
    }

    public void ShowMPStatus(string message)
    {
        // All status output goes to the Unity log only.
        Debug.Log(message);
    }

    public void StartMatchMaking()
    {
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MinOpponents, MaxOpponents, GameVariant, this);
    }

    public void OnLeftRoom()
    {
        ShowMPStatus("Players Left the Room");
    }

    public void OnPeersConnected(string[] participantIds)
    {
        foreach (string participantId in participantIds)
        {
           ShowMPStatus("Player " + participantId + " has joined.");
        }
    }

    public void OnRoomSetupProgress(float percent)
    {
    }

    public void OnParticipantLeft(Participant participant)
    {
    }

    public void OnPeersDisconnected(string[] participantIds)
    {
        foreach (string participantId in participantIds)
        {
            ShowMPStatus("Player " + participantId + " has left.");
        }
    }

    public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
    {
        // handle the message
        ShowMPStatus("We have received some gameplay messages from participant ID:" + senderId);
    }
}
