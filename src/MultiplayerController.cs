/*
 * Receives the opponent's data in a Google Play Games real-time room and keeps it in public fields
 * that other scripts read through the singleton Instance. The constructor activates the Play Games
 * platform, and the sign-in helpers then start a quick match for one opponent with this object as
 * the room listener. Incoming messages are told apart only by their arrival order. The first three
 * are the name, the avatar URL and the country code, and later ones are 16-byte state packets.
 * OnLeftRoom returns the fields to their starting values so the count begins again in the next
 * room.
 */
using UnityEngine;
using System.Text; 


// client-side implementation of real-time multiplayer with the Play Games SDK
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;


using UnityEngine.SocialPlatforms; 

public class MultiplayerController : RealTimeMultiplayerListener
{
	private const int MinOpponents = 1;
	private const int MaxOpponents = 1;
	private const int GameVariant = 0;
	
	public string StatusString; 
	
	public bool ConnectedBool; 
	
	public bool IDisconnectedBool;
	
	/// <summary>
	/// -10 marks that no skin has been received yet; MultiPlayer_Opponent.CreateOpponent skips the
	/// skin texture for it.
	/// </summary>
	public int SkinsInt = -10;
	
	public int CharacterInt; 
	public int ClothInt; 
	public int GlassesInt; 
	public int HairInt; 
	public int HairColor; 
	public int BallInt; 
	public int TattooInt; 
	
	public string Avatar_URL2; 
	
	public int Score; 
	public int TotalShoots; 
	public int TotalHits; 
	
	public int Multiplier; 
	public int MultiplierCounter; 
	public int ExtraMultiplier; 
	
	public string Player2Name; 
	public int Player2Level; 
	
	
	public bool DoneBool; 
	
	
	public int GetCurrentScore; 
	
	
	/// <summary>
	/// Counts messages since the last OnLeftRoom; the count alone decides how each message is read.
	/// </summary>
	public int RecieveCounter; 
	
	public string ContryCode; 
	
	public int RematchInt; 
	
	/// <summary>
	/// Private, so the only instance is the one Instance creates on first access.
	/// </summary>
	MultiplayerController()
	{
		// In order to use the Play Services related methods, you need to activate it first.
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	
	
	// --------------- -----------------------------
	
	/// RealTimeMultiplayerListener CallBacks 
	// --------------- -----------------------------
	
	
	public void OnRoomConnected(bool success)
	{
		if(success)
		{
			ConnectedBool = true;  
		}
		else
		{ 
			StatusString = "Not Connected"; 
		}
		
	}
	
	public void ShowMPStatus(string message)
	{
		Debug.Log(message);
	}
	
	
	
	
	public void StartMatchMaking()
	{
		// Minimum and maximum are both 1, so the room holds exactly one opponent, using game
		// variant 0.
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MinOpponents, MaxOpponents, GameVariant, this);  
	}
	
	public void StartInvitationMatch()
	{ 
		// Does nothing unless the player is already signed in.
		if(	PlayGamesPlatform.Instance.localUser.authenticated == true)
		{ 
			PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(MinOpponents, MaxOpponents, GameVariant, this); 
		}
	}
	
	public void OnLeftRoom()
	{
		ShowMPStatus("Players Left the Room"); 
		StatusString = "Players Left the Room"; 
		
		DoneBool = false; 
		
		StatusString = string.Empty; 
		ConnectedBool = false; 
		
		ContryCode = string.Empty; 
		
		RecieveCounter = 0 ; 
		
		GetCurrentScore = 0; 
		
		Player2Level = 0; 
		Player2Name = string.Empty; 
		
		MultiplierCounter = 0;
		ExtraMultiplier = 0;
		
		Multiplier = 0; 
		TotalHits = 0; 
		TotalShoots = 0;
		Score = 0; 
		
		Avatar_URL2 = string.Empty; 
		
		CharacterInt = 0; 
		ClothInt = 0; 
		GlassesInt = 0; 
		HairInt = 0; 
		HairColor = 0; 
		BallInt = 0; 
		TattooInt = 0; 
		
		SkinsInt = -10; 
		
		RematchInt = 0; 
	} 
	
	
	public void OnPeersConnected(string[] participantIds)
	{
		foreach(string participantId in participantIds)
		{
			// Sets IDisconnectedBool when the local player's id is among the listed participants.
			if(participantId == Social.localUser.id)
			{ 
				IDisconnectedBool = true; 
			}
		}
	}
	
	public void OnRoomSetupProgress(float percent)
	{ 
		StatusString = "Waiting for other Player ...";
	}
	
	
	public void OnParticipantLeft (GooglePlayGames.BasicApi.Multiplayer.Participant participant)
	{ 
	} 
	
	public void OnPeersDisconnected(string[] participantIds)
	{
		foreach(string participantId in participantIds)
		{
			if(participantId == Social.localUser.id)
			{ 
				IDisconnectedBool = true; 
			}
		}
	}
	
	
	/// <summary>
	/// Each call sets DoneBool and bumps RecieveCounter. Messages 1 to 3 are decoded as UTF-8 text,
	/// and from the fourth on a payload of at least 16 bytes is unpacked into the appearance and
	/// score fields. Shorter later messages are still counted but change nothing.
	/// </summary>
	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
	{ 
		DoneBool = true;
		RecieveCounter++;  
		
		if(RecieveCounter >= 4 && data != null && data.Length >= 16)
		{ 
			CharacterInt = data[0]; 
			ClothInt = data[1]; 
			
			// Each byte is 0 to 255, so only an upper bound is checked, and an out-of-range value
			// becomes a fixed default; for example, a cloth byte of 30 becomes 2.
			if(ClothInt > 26)
			{ 
				ClothInt = 2;
			}
			
			GlassesInt = data[2]; 
			
			if(GlassesInt > 9)
			{ 
				GlassesInt = 1; 
			}
			
			HairInt = data[3]; 
			
			if(HairInt > 28)
			{ 
				HairInt = 1; 
			}
			
			HairColor = data[4]; 
			
			if(HairColor > 14)
			{ 
				HairColor = 6; 
			}
			
			BallInt = data[5]; 
			
			if(BallInt > 15)
			{ 
				BallInt = 0; 
			}
			
			TattooInt = data[6]; 
			
			if(TattooInt > 5)
			{ 
				TattooInt = 0; 
			}
			
			SkinsInt = data[7]; 
			
			if(SkinsInt > 17 || SkinsInt == -10)
			{ 
				SkinsInt = 5; 
			}
			
			
			
			// Score, shots, hits, multiplier and level each come from one byte, so each is limited
			// to 0–255.
			Score = data[8]; 
			
			TotalShoots = data[9]; 
			
			TotalHits = data[10]; 
			
			Multiplier = data[11]; 
			
			MultiplierCounter = data[12]; 
			
			Player2Level = data[13]; 
			
			RematchInt = data[14]; 
			
			ExtraMultiplier = data[15]; 
			
			
		}
		
		if(RecieveCounter == 3)
		{ 
			ContryCode = Encoding.UTF8.GetString(data);
		}
		
		if(RecieveCounter == 2)
		{
			Avatar_URL2 = Encoding.UTF8.GetString(data);
		}
		
		if(RecieveCounter == 1)
		{ 
			Player2Name = Encoding.UTF8.GetString(data); 
		}
		
	}
	
	/// <summary>
	/// Created lazily on first access to Instance and kept for the rest of the program.
	/// </summary>
	static MultiplayerController _instance = null;
	
	public static MultiplayerController Instance
	{ 
		get
		{ 
			
			if(_instance == null)
			{ 
				_instance = new MultiplayerController();
			}
			return _instance; 
		}
	}
	
	/// --------------------------------------------
	
	
	public void SignInAndStartMPGame()
	{
		// Authenticates first if needed, then starts matchmaking only after a successful sign-in.
		if(!PlayGamesPlatform.Instance.localUser.authenticated) 
		{
			PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => 
			                                                  {
				if(success)
				{
					Debug.Log("We're signed in! Welcome " + PlayGamesPlatform.Instance.localUser.userName);
					
					StartMatchMaking();
					
					StatusString = "Logged In: " + PlayGamesPlatform.Instance.localUser.userName; 
					
				}
				else
				{
					Debug.Log("Oh... we're not signed in.");
					
					StatusString = "Not signed in."; 
					
				}
			});
		} 
		else 
		{
			Debug.Log("You're already signed in.");
			StatusString = "You're already signed in."; 
			
			StartMatchMaking();  
		}
	}
	
	
	public void SignOut()
	{
		PlayGamesPlatform.Instance.SignOut();
	}
	
	public bool IsAuthenticated()
	{ 
		return PlayGamesPlatform.Instance.localUser.authenticated; 
	}
	
	/// <summary>
	/// Signs in silently without starting a match.
	/// </summary>
	public void TrySilentSignIn()
	{
		if (!PlayGamesPlatform.Instance.localUser.authenticated) 
		{
			PlayGamesPlatform.Instance.Authenticate((bool success) => 
			                                        {
				if (success)
				{
					Debug.Log("Silently signed in! Welcome " + PlayGamesPlatform.Instance.localUser.userName);
					
				}
				else
				{
					Debug.Log("Oh... we're not signed in.");
				}
			}
			                                        , /*silent=*/true);
		} else {
			Debug.Log("We're already signed in");
		}
	}
	
	
}
