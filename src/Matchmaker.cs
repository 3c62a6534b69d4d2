/*
 * Runs the client side of a Play Games real-time match: it starts a search or an invitation
 * through MultiplayerController, runs a staged handshake, starts the game once the opponent's data
 * arrives, and then syncs scores on a timed tick. The handshake sends the name, then the avatar
 * URL, then the country code, then a packed state message. Update drives all of this on a tick and
 * reads opponent data from shared fields on MultiplayerController.Instance, where SkinsInt -10
 * marks "nothing received yet". SendNotToMuch holds the handshake stage, which MultiPlayerReset,
 * OpponendNotFound and RematchReset rewind. NoMoreUpdate2 halts the loop after leaving, quitting
 * or losing the opponent.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;


public class Matchmaker : MonoBehaviour
{

    public Text Sending_Text;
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
    public GameObject GameLogicGO;
    public int My_LevelInt;
    public GameObject LoopSoundGO;
    //Special Player
    public bool SpecialPlayerBool2;
    public int ClothIntSpecial;
    public int HairIntSpecial;
    public int HairColorIntSpecial;
    public int SkinIntSpecial;
    public int BodyNormalIntSpecial;
    public int GlassesIntSpecial;
    public GameObject MultiplayerGameModesGO;
    public GameObject MyFlagGO;
    public int Player2Level;
    private bool SearchForPlayer = false;
    /// <summary>
    /// Set once the opponent has been created and the start sequence launched; it stops the
    /// handshake stage-3 block and both 12-second watchdogs.
    /// </summary>
    public bool StartGameOnce2 = false;
    public Text StatusText;
    public Text Player2ScoreBoardText;
    public GameObject BGSound;
    public GameObject Musicloopsound;
    public GameObject CommercialsGO;
    /// <summary>
    /// Subtracted from the 3-second wait in StartDelay; for example 0.5 gives a 2.5-second delay.
    /// </summary>
    public float StartDelayF = 0;
    public GameObject StartScreenGO;
    public GameObject StartLoadingScreenGO;
    /// <summary>
    /// Accumulates only while the controller reports a connection; when it passes 1.5 - syncedF
    /// seconds, Update runs one network tick and resets it.
    /// </summary>
    private float UpdateTimer = 0;
    private string OldString;
    public Image G_Play_Image;
    /// <summary>
    /// Counts seconds without a connection before the game starts; each time it passes 30, the
    /// search-more prompt is offered and the count restarts.
    /// </summary>
    private float StartTimer;
    public GameObject ShowAskSearhMore;
    /// <summary>
    /// Handshake stage: 0 sends the name, 1 the avatar URL, 2 the country code, 3 the full state
    /// until the opponent's look arrives, and 4 or more runs per-tick score sync.
    /// </summary>
    private int SendNotToMuch;
    private string ContryCode;
    /// <summary>
    /// Shortens the tick interval: 0 gives 1.5-second ticks during the handshake, and the 0.5 set
    /// once sync begins gives 1-second ticks.
    /// </summary>
    public float syncedF;
    /// <summary>
    /// Goes out as one byte in every state message; Update starts a rematch when this and the
    /// controller's RematchInt are both 1.
    /// </summary>
    public int RematchInt;

    public GameObject BackBtnGO;
    public GameObject ShowDiscoonectBorderGO;
    /// <summary>
    /// When true, Update skips every timer and network tick; exit, end, quit, pause and a lost
    /// opponent set it, and OpponendNotFound clears it again.
    /// </summary>
    public bool NoMoreUpdate2 = false;

    public GameObject Player1GoldCoinsGO;
    public GameObject Player2GoldCoinsGO;
    public GameObject BigGOldGO;

    /// <summary>
    /// Set on each sync tick once the match runs; OnApplicationQuit and OnApplicationPause act only
    /// while it is true, and both clear it.
    /// </summary>
    public bool WasPlaying = false;
    public bool GameStartedBool;

    private int SendingC;
    private int RecievingInt;
    public Text SendingText;
    public Text RecievingText;
    private float SyncF;

    public bool FoundEnemyBool;
    /// <summary>
    /// Seconds since the opponent was found without the game starting; past 12, the opponent is
    /// treated as disconnected.
    /// </summary>
    private float EnemyFloaTimer;
    public GameObject DisconnectOppponent;
    /// <summary>
    /// Latches the disconnect so the 12-second watchdog fires once per search, until
    /// OpponendNotFound clears it.
    /// </summary>
    private bool ConnectionLostOnce;
    //All Sounds
    public GameObject FindSoundGO;
    public GameObject FaundTextGO;
    public GameObject AmbientSoundGO;

    private bool reliable = true;
    /// <summary>
    /// -10 means no opponent look data has arrived; stage 3 copies the controller's value each tick
    /// and starts the game once it differs.
    /// </summary>
    public int SkinsInt = -10;


    /// <summary>
    /// Handshake stage 0: the local user name goes out as UTF-8 to every participant on the
    /// reliable channel (first argument true).
    /// </summary>
    public void SendNameFirst()
    {
        //Send ths playername
        string Message = Social.Active.localUser.userName;
        byte[] MessageBytes = System.Text.Encoding.UTF8.GetBytes(Message);

        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, MessageBytes);
    }



    public void StartInvitation ()
    {
        // Restarts the no-connection timer so the 30-second prompt counts from this invitation.
        StartTimer = 0;
        MultiplayerController.Instance.StartInvitationMatch();
    }

    public void BeginnSearching ()
    {
        // Same timer restart as StartInvitation, but for automatic matchmaking.
        StartTimer = 0;
        MultiplayerController.Instance.StartMatchMaking();
    }
    // Use this for initialization
    void Start ()
    {
        // Puts the sentinel in place so Update does not take leftover controller data for a
        // received opponent.
        MultiplayerController.Instance.SkinsInt = -10;
    }


    /// <summary>
    /// Leaves the room and clears shared and opponent state; resetting timeScale undoes the freeze
    /// that OnApplicationQuit and OnApplicationPause apply.
    /// </summary>
    public void ExitGame ()
    {
        NoMoreUpdate2 = true;
        Time.timeScale = 1;
        MultiPlayerReset();
        GetComponent<MultiPlayer_Opponent>().ResetOpponent();
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }

    /// <summary>
    /// Rolls back to the game-mode screen after a failed or lost search: it leaves the room, clears
    /// shared data, zeroes the handshake stage and re-enables Update, so a new search starts again
    /// from sending the name.
    /// </summary>
    public void OpponendNotFound ()
    {
        MultiPlayerReset();
        GetComponent<MultiPlayer_Opponent>().ResetOpponent();
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
        MultiPlayerReset();
        MultiplayerController.Instance.SkinsInt = -10;

        StartTimer = 0;
        FaundTextGO.SetActive(false);
        FoundEnemyBool = false;
        StartGameOnce2 = false;
        BackBtnGO.SetActive(true);
        ConnectionLostOnce = false;
        StartLoadingScreenGO.SetActive(false);
        MultiplayerGameModesGO.SetActive(true);
        NoMoreUpdate2 = false;
        WasPlaying = false;
        SendNotToMuch = 0;
        SendingC = 0;
    }



    /// <summary>
    /// Wipes every opponent field held on the controller and restores SkinsInt to -10, so the next
    /// match waits for fresh data; SendNotToMuch 0 restarts the handshake at the name.
    /// </summary>
    public void MultiPlayerReset()
    {

        MultiplayerController.Instance.DoneBool = false;
        MultiplayerController.Instance.StatusString = string.Empty;
        MultiplayerController.Instance.ConnectedBool = false;
        MultiplayerController.Instance.ContryCode = string.Empty;
        MultiplayerController.Instance.RecieveCounter = 0;

        MultiplayerController.Instance.GetCurrentScore = 0;


        MultiplayerController.Instance.Player2Level = 0;
        MultiplayerController.Instance.Player2Name = string.Empty;

        MultiplayerController.Instance.MultiplierCounter = 0;
        MultiplayerController.Instance.ExtraMultiplier = 0;

        MultiplayerController.Instance.Multiplier = 0;
        MultiplayerController.Instance.TotalHits = 0;
        MultiplayerController.Instance.TotalShoots = 0;

        MultiplayerController.Instance.Score = 0;

        MultiplayerController.Instance.Avatar_URL2 = String.Empty;
        MultiplayerController.Instance.CharacterInt = 0;
        MultiplayerController.Instance.ClothInt = 0;
        MultiplayerController.Instance.GlassesInt = 0;
        MultiplayerController.Instance.HairInt = 0;
        MultiplayerController.Instance.HairColor = 0;
        MultiplayerController.Instance.BallInt = 0;
        MultiplayerController.Instance.TattooInt = 0;
        MultiplayerController.Instance.SkinsInt = -10;

        MultiplayerController.Instance.RematchInt = 0;
        SendNotToMuch = 0;
    }

    /// <summary>
    /// Clears only per-match score fields, on the controller and locally, and keeps the opponent's
    /// name, avatar and look.
    /// </summary>
    public void RematchReset()
    {
        MultiplayerController.Instance.RecieveCounter = 0;

        MultiplayerController.Instance.GetCurrentScore = 0;


        MultiplayerController.Instance.MultiplierCounter = 0;
        MultiplayerController.Instance.ExtraMultiplier = 0;

        MultiplayerController.Instance.Multiplier = 0;
        MultiplayerController.Instance.TotalHits = 0;
        MultiplayerController.Instance.TotalShoots = 0;

        MultiplayerController.Instance.Score = 0;

        GetComponent<MultiPlayer_Opponent>().ResetOpponent();

        Score = 0;
        TotalShoots = 0;
        TotalHits = 0;
        Multiplier = 0;
        MultiplierCounter = 0;
        ExtraMultiplier = 0;
        // Skips the name, URL, country and look stages and resumes score sync on the next tick,
        // because the identity fields above were kept.
        SendNotToMuch = 4;
    }



    public void SendCounterToOtherPlayer (int CounterInt)
    {
        // Four bytes in the platform's BitConverter byte order.
        byte[] CounterByte = BitConverter.GetBytes(CounterInt);

        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, CounterByte);
    }

    public void SendUrlSecond ()
    {
        // Handshake stage 1: the local player's avatar image URL as UTF-8.
        string ImageUrl = PlayGamesPlatform.Instance.GetUserImageUrl();
        byte[] MessageBytes = System.Text.Encoding.UTF8.GetBytes(ImageUrl);
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, MessageBytes);
    }


    public void SendContryCode ()
    {
        // Handshake stage 2: the code held by the CountryDetection1 component on MyFlagGO.
        string MyFlag = MyFlagGO.GetComponent<CountryDetection1>().countryCode;
        byte[] MessageBytes = System.Text.Encoding.UTF8.GetBytes(MyFlag);
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, MessageBytes);
        
    }


    public void SendMessage()
    {

        // Both branches build a 16-byte reliable message in the same field order: character,
        // cloth, glasses, hair style, hair colour, ball, tattoo, skin, score, shots, hits,
        // multiplier, multiplier counter, level, rematch, extra multiplier.
        if (SpecialPlayerBool2 == false)
        {
            byte[] BytesPlayer = BitConverter.GetBytes(ObscuredPrefs.GetInt("YourPlayer"));
            byte[] BytesCloth = BitConverter.GetBytes(ObscuredPrefs.GetInt("Cloth"));
            byte[] BytesGlasses = BitConverter.GetBytes(ObscuredPrefs.GetInt("Glass"));

            byte[] BytesHairStyle = BitConverter.GetBytes(ObscuredPrefs.GetInt("HairStyle"));
            byte[] BytesHairColor = BitConverter.GetBytes(ObscuredPrefs.GetInt("HairColor"));
            byte[] BytesBallMaterial = BitConverter.GetBytes(ObscuredPrefs.GetInt("YourCurrentBall"));
            byte[] BytesTattooID = BitConverter.GetBytes(ObscuredPrefs.GetInt("Tattoos"));
            byte[] BytesSkinID = BitConverter.GetBytes(ObscuredPrefs.GetInt("Skins"));

            byte[] NewScoreBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().NewScoreInt);

            byte[] TotalShootsBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsStarted);
            byte[] TotalHittsBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsHitted);

            byte[] MultiplierBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().Multiplier);
            byte[] MultiplierCounterBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().MultiplierCounter);

            byte[] LevelBytes = BitConverter.GetBytes(ObscuredPrefs.GetInt("MyLevel"));
            byte[] RematchBytes = BitConverter.GetBytes(RematchInt);

            byte[] ExtraMultiplierBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().ExtraMultiplier);

            // Only element 0 of each GetBytes result is added, so each field carries a single byte
            // from 0 to 255. With BitConverter.IsLittleEndian true that is the lowest byte; for
            // example, level 7 gives 07 00 00 00 and sends 7.
            List<byte> data = new List<byte>();

            data.Add(BytesPlayer[0]);
            data.Add(BytesCloth[0]);
            data.Add(BytesGlasses[0]);
            data.Add(BytesHairStyle[0]);
            data.Add(BytesHairColor[0]);
            data.Add(BytesBallMaterial[0]);
            data.Add(BytesTattooID[0]);
            data.Add(BytesSkinID[0]);
            data.Add(NewScoreBytes[0]);
            data.Add(TotalShootsBytes[0]);
            data.Add(TotalHittsBytes[0]);
            data.Add(MultiplierBytes[0]);
            data.Add(MultiplierCounterBytes[0]);
            data.Add(LevelBytes[0]);
            data.Add(RematchBytes[0]);
            data.Add(ExtraMultiplierBytes[0]);

            byte[] MessageBytes = data.ToArray();
            PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, MessageBytes);
        }
        else
        {
            // Special player: a fixed 10 as character, 0 as tattoo, and the Special fields for the
            // look; ball, score and level come from the same sources as the normal branch.
            byte[] BytesPlayer = BitConverter.GetBytes(10);
            byte[] BytesCloth = BitConverter.GetBytes(ClothIntSpecial);
            byte[] BytesGlasses = BitConverter.GetBytes(GlassesIntSpecial);
            byte[] BytesHairStyle = BitConverter.GetBytes(HairIntSpecial);
            byte[] BytesHairColor = BitConverter.GetBytes(HairColorIntSpecial);
            byte[] BytesBallMaterial = BitConverter.GetBytes(ObscuredPrefs.GetInt("YourCurrentBall"));
            byte[] BytesTattooID = BitConverter.GetBytes(0);
            byte[] BytesSkinID = BitConverter.GetBytes(SkinIntSpecial);
            
            byte[] NewScoreBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().NewScoreInt);
            byte[] TotalShootsBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsStarted);
            byte[] TotalHittsBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsHitted);

            byte[] MultiplierBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().Multiplier);
            byte[] MultiplierCounterBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().MultiplierCounter);

            byte[] LevelBytes = BitConverter.GetBytes(ObscuredPrefs.GetInt("MyLevel"));
            byte[] RematchBytes = BitConverter.GetBytes(RematchInt);

            byte[] ExtraMultiplierBytes = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().ExtraMultiplier);

            List<byte> data = new List<byte>();
            data.Add(BytesPlayer[0]);
            data.Add(BytesCloth[0]);
            data.Add(BytesGlasses[0]);
            data.Add(BytesHairStyle[0]);
            data.Add(BytesHairColor[0]);
            data.Add(BytesBallMaterial[0]);
            data.Add(BytesTattooID[0]);
            data.Add(BytesSkinID[0]);
            data.Add(NewScoreBytes[0]);
            data.Add(TotalShootsBytes[0]);
            data.Add(TotalHittsBytes[0]);
            data.Add(MultiplierBytes[0]);
            data.Add(MultiplierCounterBytes[0]);
            data.Add(LevelBytes[0]);
            data.Add(RematchBytes[0]);
            data.Add(ExtraMultiplierBytes[0]);

            byte[] MessageBytes = data.ToArray();
            PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, MessageBytes);
            
        }
    }



    public void Start_MultiPlayer_Game()
    {
        // The banner hides at once, and the rest of the start sequence runs after StartDelay's
        // wait.
        CommercialsGO.GetComponent<CommercialOn>().HideBanner();
        StartCoroutine(StartDelay());
    }
    IEnumerator StartDelay()
    {
        // Waits 3 - StartDelayF seconds, which is 3 with the default 0.
        yield return new WaitForSeconds(3 - StartDelayF);
        StartScreenGO.SetActive(false);
        StartLoadingScreenGO.SetActive(false);

        if (BGSound)
        {
            BGSound.SetActive(true);
        }
        if (Musicloopsound)
        {
            Musicloopsound.SetActive(false);
        }
        GameLogicGO.GetComponent<StartMultiPlayerGame>().StartFirstAnimation();
  
        // Update copied Player2Name from the controller before starting this coroutine, so the
        // name is ready for the scoreboard.
        Player2ScoreBoardText.text = Player2Name;

    }


    public void EndGame()
    {
        // Stops Update's network loop before leaving, so no later tick sends into the left room.
        NoMoreUpdate2 = true;
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }


    private void OnApplicationQuit()
    {
        // If a match was running, this freezes time, shows the disconnect border and stops
        // updates.
        if (WasPlaying)
        {
            int MyGold = ObscuredPrefs.GetInt("Gold");
            int FeeInt = ObscuredPrefs.GetInt("EntyFee");

            MyGold = MyGold - FeeInt;
            WasPlaying = false;
            Time.timeScale = 0;
            ShowDiscoonectBorderGO.SetActive(true);
            NoMoreUpdate2 = true;
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is not read, so any pause callback during a match freezes time and stops
        // updates; clearing WasPlaying makes this run once per match.
        if (WasPlaying)
        {
            int MyGold = ObscuredPrefs.GetInt("Gold");
            int FeeInt = ObscuredPrefs.GetInt("EntyFee");

            MyGold = MyGold - FeeInt;
            WasPlaying = false;
            MultiplayerController.Instance.IDisconnectedBool = false;

            Time.timeScale = 0;
            NoMoreUpdate2 = true;
            GameStartedBool = false;
        }
    }


    // Update is called once per frame
    void Update()
    {

        // Per-frame watchdog: once an opponent is found, 12 seconds without the game starting
        // counts as a lost opponent.
        if (FoundEnemyBool)
        {
            if (StartGameOnce2 == false && ConnectionLostOnce ==false)
            {
                EnemyFloaTimer += Time.deltaTime;
                if (EnemyFloaTimer > 12)
                {
                    ConnectionLostOnce = true;

                    EnemyFloaTimer = 0;
                    FoundEnemyBool = false;

                    NoMoreUpdate2 = true;
                    DisconnectOppponent.SetActive(true);
                    MultiplayerController.Instance.ConnectedBool = false;
                }

            }

        }

        if (NoMoreUpdate2 == false)
        {
            // While unconnected and not started, the keep-searching prompt is offered every 30
            // seconds, but only while the back button is visible, which stage 0 of the handshake
            // hides.
            if (MultiplayerController.Instance.ConnectedBool == false && StartGameOnce2 == false)
            {
                StartTimer += Time.deltaTime;
                if (StartTimer > 30)
                {
                    if (BackBtnGO.activeSelf == true)
                    {
                        ShowAskSearhMore.SetActive(true);
                    }

                    StartTimer = 0;
                }
            }
            if (MultiplayerController.Instance.ConnectedBool == true)
            {
                UpdateTimer += Time.deltaTime;
            }




            // One network tick, for example every 1.5 seconds with syncedF 0, or every second once
            // sync has set it to 0.5.
            if (UpdateTimer > (1.5f - syncedF))
            {
                UpdateTimer = 0;

                if (FoundEnemyBool)
                {

                    // Same 12-second rule as the per-frame watchdog, sharing EnemyFloaTimer, but
                    // also skipped once WasPlaying is set.
                    if (StartGameOnce2 == false && WasPlaying ==false && ConnectionLostOnce == false)
                    {
                        EnemyFloaTimer += Time.deltaTime;
                        if (EnemyFloaTimer > 12)
                        {
                            ConnectionLostOnce = true;
                            EnemyFloaTimer = 0;
                            FoundEnemyBool = false;
                            DisconnectOppponent.SetActive(true);
                            NoMoreUpdate2 = true;
                            MultiplayerController.Instance.ConnectedBool = false;
                        }

                    }

                }



                // Connected: marks the opponent found and copies the controller's latest score
                // fields for this tick.
                if (MultiplayerController.Instance.ConnectedBool == true)
                {
                    FoundEnemyBool = true;
                    Score = MultiplayerController.Instance.Score;
                    TotalShoots = MultiplayerController.Instance.TotalShoots;
                    TotalHits = MultiplayerController.Instance.TotalHits;
                    Multiplier = MultiplayerController.Instance.Multiplier;
                    MultiplierCounter = MultiplayerController.Instance.MultiplierCounter;
                    ExtraMultiplier = MultiplayerController.Instance.ExtraMultiplier;

                    // Stage 4 or more sends the local state, pushes the opponent's score to
                    // MultiPlayer_Opponent and marks the match as running. It is tested before
                    // stage 3, so syncing starts on the tick after the game starts.
                    if (SendNotToMuch >= 4)
                    {
                        syncedF = 0.5f;
                        SendMessage();
                        GetComponent<MultiPlayer_Opponent>().UpdateScore(Score, TotalShoots, TotalHits, Multiplier, MultiplierCounter, ExtraMultiplier);
                        WasPlaying = true;
                    } 

                    
                    // Stage 3 resends the local state each tick until the controller's SkinsInt
                    // leaves -10. It then copies the opponent's full profile, starts the game,
                    // swaps the audio and builds the opponent.
                    if (StartGameOnce2 == false && SendNotToMuch >= 3)
                    {

                        SendMessage();
                        
                        SkinsInt = MultiplayerController.Instance.SkinsInt;
                        if (SkinsInt != -10)
                        {
                            SendNotToMuch++;
                            Player1GoldCoinsGO.SetActive(true);
                            Player2GoldCoinsGO.SetActive(true);
                            BigGOldGO.SetActive(true);
                            CharacterInt = MultiplayerController.Instance.CharacterInt;
                            ClothInt = MultiplayerController.Instance.ClothInt;
                            GlassesInt = MultiplayerController.Instance.GlassesInt;
                            HairInt = MultiplayerController.Instance.HairInt;
                            HairColor = MultiplayerController.Instance.HairColor;
                            BallInt = MultiplayerController.Instance.BallInt;
                            TattooInt = MultiplayerController.Instance.TattooInt;

                            Avatar_URL2 = MultiplayerController.Instance.Avatar_URL2;

                            Score = MultiplayerController.Instance.Score;
                            TotalShoots = MultiplayerController.Instance.TotalShoots;
                            TotalHits = MultiplayerController.Instance.TotalHits;
                            Multiplier = MultiplayerController.Instance.Multiplier;
                            MultiplierCounter = MultiplayerController.Instance.MultiplierCounter;
                            ExtraMultiplier = MultiplayerController.Instance.ExtraMultiplier;
                            Player2Name = MultiplayerController.Instance.Player2Name;
                            Player2Level = MultiplayerController.Instance.Player2Level;
                            ContryCode = MultiplayerController.Instance.ContryCode;

                            Start_MultiPlayer_Game();
                            BackBtnGO.SetActive(false);
                            ShowAskSearhMore.SetActive(false);
                            ShowAskSearhMore.SetActive(false);
                            StartGameOnce2 = true;
                            SyncF = 0.5f;

                            // Removes the menu loop sound and turns on ambient audio for the
                            // match.
                            LoopSoundGO = GameObject.Find("LoopSound(Clone)");
                            if (AmbientSoundGO.GetComponent<AudioSource>())
                            {
                                AmbientSoundGO.GetComponent<AudioSource>().enabled = true;
                            }
                            if (LoopSoundGO)
                            {
                                Destroy(LoopSoundGO);
                            }

                            GetComponent<MultiPlayer_Opponent>().CreateOpponent(SkinsInt, TattooInt, ClothInt, HairInt, HairColor, GlassesInt, CharacterInt, BallInt, Avatar_URL2, Player2Level, Player2Name, ContryCode);
                        }

                    }


                    // Stages 2, 1 and 0 are tested in descending order so each tick advances at
                    // most one stage; in ascending order name, URL and country would all go out in
                    // one tick.
                    if (SendNotToMuch == 2)
                    {
                        SendNotToMuch++;
                        SendingC++;
                        SendingText.text = "Sending: " + SendingC.ToString();
                        SendContryCode();
                    }
                    if (SendNotToMuch == 1)
                    {
                        SendNotToMuch++;
                        SendingC++;
                        SendingText.text = "Sending: " + SendingC.ToString();
                        SendUrlSecond();
                    }
                    if (SendNotToMuch == 0)
                    {
                        // Stage 0 also marks the find: it hides the back button, plays the found
                        // sound, shows the found text and restarts the search prompt timer.
                        SendNotToMuch++;
                        SendingC++;
                        SendingText.text = "Sending: " + SendingC.ToString();
                        SendNameFirst();

                        BackBtnGO.SetActive(false);
                        FindSoundGO.GetComponent<PlaySingleSound>().PlaySound();
                        FaundTextGO.SetActive(true);
                        ShowAskSearhMore.SetActive(false);
                        StartTimer = 0;
                    }


                    // Starts the rematch when both rematch flags are 1; the local flag goes out in
                    // every state message.
                    if (MultiplayerController.Instance.RematchInt == 1 && RematchInt == 1)
                    {
                        GetComponent<MultiPlayer_Start>().StartRematch();
                    }

                    // Debug text showing how many handshake messages the controller has counted.
                    if (MultiplayerController.Instance.RecieveCounter == 1)
                        RecievingText.text = "Recieving Name" + MultiplayerController.Instance.Player2Name;

                    if (MultiplayerController.Instance.RecieveCounter == 2)
                        RecievingText.text = "Recieving URL" + MultiplayerController.Instance.Avatar_URL2;

                    if (MultiplayerController.Instance.RecieveCounter == 3)
                        RecievingText.text = "Country Code" + MultiplayerController.Instance.ContryCode;
                    if (MultiplayerController.Instance.RecieveCounter == 4)
                        RecievingText.text = "START GAME";

                    if (MultiplayerController.Instance.RecieveCounter == 4)
                        RecievingText.text = "SENDING GAME INFOS";

                }
            }
        }
        }

}
