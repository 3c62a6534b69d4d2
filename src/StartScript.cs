/*
 * Runs one shooting match from setup to result screen, with ObscuredPrefs as the store for
 * settings and saved progress. Awake reads the chosen character, location and game mode, then sets
 * the goalkeeper and obstacle levels and the starting clock or ball count; GameMode 100 takes the
 * multiplayer path throughout. StartGame2 turns on MouseSwipe and ShootScript and sets StartBool;
 * ScoreFunc then adds points, advances the multiplier and grants bonus time or balls after each
 * score, and CalcShootHitted ends a hit streak. Update counts the clock down and calls an end
 * method when time or balls run out. That end method must run before StartWinboard, which reads
 * its GotItBool and saved stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Every GetComponent call without a target object looks on this same GameObject, so
/// GoalKeeperLevelUp, ObsticlesScript, ShootScript, MouseSwipe and, in multiplayer,
/// StartMultiPlayerGame must sit beside it.
/// </summary>
public class StartScript : MonoBehaviour
{
    /// <summary>
    /// Read only by the tutorial branch of ScoreFunc, together with TutorialCounterInt 7 or 8, and
    /// cleared at the end of that branch, so it counts for one scored shot only.
    /// </summary>
    public bool CornerHittedBool;
    public GameObject StartBtnGO;
    /// <summary>
    /// TimerText shows seconds left in timed modes and the remaining ball count in ball modes 3 and
    /// 4; Timer_GameMode_Bool decides which.
    /// </summary>
    public Text TimerText, ExtraBallText, ScoreText;
    public GameObject BallGO;
    /// <summary>
    /// True for the timed modes 1, 2, 5 to 8 and 100, false for ball-count modes 3 and 4. Update
    /// uses it to choose whether the match ends on Timer below zero or on Avaible_Balls_Int at or
    /// below zero.
    /// </summary>
    public bool Timer_GameMode_Bool;
    /// <summary>
    /// Balls left in modes 3 and 4: starts at 10 or 1, drops by one per broken streak in
    /// CalcShootHitted and rises with the extra-ball bonus in ScoreFunc.
    /// </summary>
    public int Avaible_Balls_Int;
    public GameObject[] AllLocationGO;
    public GameObject ExtraBallImage;
    /// <summary>
    /// Loaded in Awake from the "GameMode" key; 100 selects every multiplayer branch, and 1 to 8
    /// select the single-player setups.
    /// </summary>
    public int GameMode;
    /// <summary>
    /// Kept and activated only for location designs 1, 5 and 9 outside multiplayer; otherwise
    /// destroyed in Awake. The later null-style checks skip it once destroyed.
    /// </summary>
    public GameObject Dust_GO;
    public GameObject RotationBallGO;
    /// <summary>
    /// When true, Awake does no setup, the timer never counts down and ScoreFunc takes the tutorial
    /// branch that drives TutorialScript.
    /// </summary>
    public bool TutorialBool;
    public GameObject Player1_Start, Player2_Start;
    /// <summary>
    /// Captured once in Awake from the start markers, then written back to those markers by both
    /// end methods so a new round starts from the same spot.
    /// </summary>
    public Vector3 Player1StartPos, Player2StartPos;
    public Vector3 Player1StartRotation, Player2StartRotation;
    /// <summary>
    /// Running score for the match. In GameMode 2 it starts from the saved "TargetSafedScore", so
    /// stage scores add up across stages.
    /// </summary>
    public int ScoreInt;
    /// <summary>
    /// Indexed by the saved "YourPlayer" value: 0 and 1 pick directly, larger values fall back to
    /// entry 0.
    /// </summary>
    public List<GameObject> AllAvaibleChars = new List<GameObject>();
    public GameObject TargetGO;
    public int LocationInt;

    int SpawnPointsInt;
    public List<GameObject> SpawnPoints = new List<GameObject>();
    public List<GameObject> TargetPoints = new List<GameObject>();
    public List<GameObject> HitBOX = new List<GameObject>();
    public List<GameObject> AllLocations = new List<GameObject>();
    public List<GameObject> RemovedHitBox = new List<GameObject>();
    public List<GameObject> RemovedSpawnPoints = new List<GameObject>();
    public List<GameObject> RemovedTargetPoints = new List<GameObject>();
    public float Prezision;
    /// <summary>
    /// Shoots_Started is only read and reset in this class; ShootsHitted rises by one per score.
    /// Both go back to zero when they differ or after an extra ball. MultiplierCounter counts steps
    /// toward the next multiplier level and is kept between 0 and 5 after each ScoreFunc.
    /// </summary>
    public int Shoots_Started, ShootsHitted, Multiplier, MultiplierCounter;
    public GameObject IceTimeGO;
    /// <summary>
    /// Progress marks for MultiplierCounter: the first MultiplierCounter entries are switched on,
    /// so at least five entries are needed.
    /// </summary>
    public GameObject[] MultiPlayerProgress;
    public Text MultiPlayerText;
    /// <summary>
    /// Match-wide totals, unlike the streak counters above; they feed the win boards and the
    /// experience formula in StartWinboard.
    /// </summary>
    public int TotalShootsStarted, TotalShootsHitted;
    /// <summary>
    /// Filled with StagesWind false entries in Awake for modes 1, 3 and 4, one flag per wind stage.
    /// </summary>
    public List<bool> IncreaseWindOnce = new List<bool>();
    private int StagesWind = 20;
    public int RandomInteger;
    GameObject OldRandomGO;
    int PointsInt;
    /// <summary>
    /// ExtraPoint is a factor in every point award in ScoreFunc. ExtraBallInt counts extra balls
    /// granted by the saved BonusBall upgrade.
    /// </summary>
    public int ExtraPoint = 1, ExtraBallInt;
    /// <summary>
    /// Starts at 1, so the first score makes it 2, flags a movable target and resets it to 0. The
    /// flag is then set again on the 3rd, 5th, 7th score and so on.
    /// </summary>
    private int ExtraPointsCounter = 1;
    /// <summary>
    /// Multiplayer-only tally: 1, 2 or 3 per score depending on shot distance, reset by
    /// RematchFunction2.
    /// </summary>
    public int NewScoreInt;
    bool IncreaseStronGWindOnce = false;
    public GameObject WindGO, WindUIGO, NormalWindSound, StrongWindGO, ExtraDustGO;
    public Text Player2_Score_Text;
    public GameObject Player2BorderGO, Player1BorderGO;
    bool OverpathBool, OverpathBool2;
    /// <summary>
    /// Current keeper difficulty, 1 to 10 when applied; ScoreFunc may count it past 10 but then
    /// stops passing it on.
    /// </summary>
    public int GoalKeeperLevel;
    public Text GoalKeeperLevel_Text;
    /// <summary>
    /// Switched off on each score and back on by ResetGoal; entry 0 is also the reference point for
    /// the shot distance in ScoreFunc.
    /// </summary>
    public GameObject[] AllGoalTriggers;
    /// <summary>
    /// Multiplies every normal point award; a value of 0 makes each award 0.
    /// </summary>
    public int MultiplikatorInt;
    int PowerShotcounter;
    /// <summary>
    /// Product of ExtraPoint and MultiplikatorInt, refreshed on every non-tutorial score.
    /// </summary>
    public int ExtraMultiplier;
    /// <summary>
    /// Extra balls granted by the current score (1 or 2), shown in ExtraBallText and zeroed at the
    /// end of each non-tutorial ScoreFunc.
    /// </summary>
    int ExtrBallInt;
    public GameObject[] GoalTargetsGO;
    public TutorialScript TutorialScript;
    public GameObject EarnedPointsGO, ExtraEarnedPointsGO;
    /// <summary>
    /// Widens the bonus interval: a bonus needs both streak counters to be multiples of 5 plus this
    /// value.
    /// </summary>
    int ExtraBallCounter;
    /// <summary>
    /// Set by StartGame2 and cleared by both end methods and by the ice-time bonus; Update only
    /// counts down or ends the game while it is true.
    /// </summary>
    public bool StartBool;
    public float Timer;
    public GameObject WinBoardGO;
    public GameObject TargetScoreEnd_Banner;
    public Text TargetScoreEnd_Banner_Level_Text;
    public Text TargetScoreEnd_Banner_Score_Text;
    public Text TargetScoreEnd_Banner_Next_Score_Text;
    public Text TargetScoreEnd_Banner_Retry_Next_Btn_Text;
    public Text TargetScore_Gold_Text;
    public GameObject GoldAnimation_Text;
    public GameObject ResetBanner;
    public GameObject Taret_Score_Final_end_Banner;
    public GameObject WinBoard_MultiPlayerGO;
    public GameObject[] Fans;
    public GameObject Player;

    public GameObject ASKExtraTimeBorderGO, ASKExtraBallBorderGO;
    public bool GotOnceExtraStuff;
    /// <summary>
    /// Update skips the whole end check while this is true; each extra-time and extra-ball answer
    /// clears it.
    /// </summary>
    bool DontEndIt;
    /// <summary>
    /// Set by EndGameFunction in GameMode 2 when the stage target was reached; StartWinboard then
    /// shows the success banner instead of the retry one.
    /// </summary>
    public bool GotItBool;

    public GameObject MatchMakerGO, CommercialGO;
    public GameObject MainCamGO, IngameCamGO;

    /// <summary>
    /// Reads saved settings once when the object loads and prepares the match state that StartGame2
    /// and Update rely on; nothing happens in tutorial scenes.
    /// </summary>
    private void Awake()
    {
        // The tutorial skips every step below, so fields like Player and the start positions keep
        // their Inspector values there.
        if (TutorialBool == false)
        {
            //Spawn Char
            int PlayerInt = ObscuredPrefs.GetInt("YourPlayer");
            // Only indices 0 and 1 are used directly; any higher saved value selects the first
            // character.
            if (PlayerInt <= 1)
            {
                Player = AllAvaibleChars[PlayerInt];
            }
            else
            {
                Player = AllAvaibleChars[0];
            }

            //SetLocationDesign
            LocationInt = ObscuredPrefs.GetInt("LocationDesign");
            // GameMode is read before the branches below, since every difficulty and clock choice
            // depends on it.
            GameMode = ObscuredPrefs.GetInt("GameMode");

            // Any mode except 100 takes the single-player setup; 100 goes to the multiplayer
            // branch at the end.
            if (GameMode != 100)
            {
                // Dust only for location designs 1, 5 and 9; elsewhere the object is destroyed,
                // not just hidden.
                if (LocationInt == 1 || LocationInt == 5 || LocationInt == 9)
                {
                    if (Dust_GO)
                    {
                        Dust_GO.SetActive(true);
                    }
                }
                else
                {
                    Destroy(Dust_GO);
                }

                // Modes 1, 3 and 4 start with the easiest keeper; ScoreFunc raises it as the
                // multiplier grows.
                if (GameMode == 1 || GameMode == 3 || GameMode == 4)
                {
                    GoalKeeperLevel = 1;
                    GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                    GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                }

                // In GameMode 2 the saved stage picks the keeper level in bands of five stages,
                // with obstacles one level lower: stage 23 falls in 20 to 24, giving keeper 5 and
                // ObistclesLevel 4. A negative stage matches no band and leaves GoalKeeperLevel
                // untouched.
                if (GameMode == 2)
                {
                    int TargetInt = ObscuredPrefs.GetInt("TargetScoreStage");

                    if (TargetInt >= 0 && TargetInt < 5)
                    {
                        GoalKeeperLevel = 1;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 5 && TargetInt < 10)
                    {
                        GoalKeeperLevel = 2;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 10 && TargetInt < 15)
                    {
                        GoalKeeperLevel = 3;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 15 && TargetInt < 20)
                    {
                        GoalKeeperLevel = 4;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 20 && TargetInt < 25)
                    {
                        GoalKeeperLevel = 5;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 25 && TargetInt < 30)
                    {
                        GoalKeeperLevel = 6;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 30 && TargetInt < 35)
                    {
                        GoalKeeperLevel = 7;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 35 && TargetInt < 40)
                    {
                        GoalKeeperLevel = 8;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    // This band covers ten stages, 40 to 49, unlike the five-stage bands above.
                    if (TargetInt >= 40 && TargetInt < 50)
                    {
                        GoalKeeperLevel = 9;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }
                    if (TargetInt >= 50)
                    {
                        GoalKeeperLevel = 10;
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
                    }

                    // From stage 50 the keeper stays at 10 and DifCounter carries further
                    // difficulty in five-stage bands: stage 67 gives 3, and 95 or more gives 9.
                    // Below stage 50 DifCounter is not set here.
                    if (TargetInt >= 50 && TargetInt < 55)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 0;
                    }
                    if (TargetInt >= 55 && TargetInt < 60)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 1;
                    }
                    if (TargetInt >= 60 && TargetInt < 65)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 2;
                    }
                    if (TargetInt >= 65 && TargetInt < 70)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 3;
                    }
                    if (TargetInt >= 70 && TargetInt < 75)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 4;
                    }
                    if (TargetInt >= 75 && TargetInt < 80)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 5;
                    }
                    if (TargetInt >= 80 && TargetInt < 85)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 6;
                    }
                    if (TargetInt >= 85 && TargetInt < 90)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 7;
                    }
                    if (TargetInt >= 90 && TargetInt < 95)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 8;
                    }
                    if (TargetInt >= 95)
                    {
                        GetComponent<ObsticlesScript>().DifCounter = 9;
                    }


                }

                // Modes 5 to 8 use fixed keeper levels of 7, 5, 4 and 3 for the whole match.
                if (GameMode == 5) //Same as barricade
                {
                    GoalKeeperLevel = 7;
                    GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                    GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                }

                if (GameMode == 6) //Same as poles
                {
                    GoalKeeperLevel = 5;
                    GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                    GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                }

                if (GameMode == 7) //Same as Cardbord
                {
                    GoalKeeperLevel = 4;
                    GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                    GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                }

                if (GameMode == 8) //Same as wall
                {
                    GoalKeeperLevel = 3;
                    GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                    GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                }


                //Statts Game Mode
                if (GameMode == 1)
                {
                    // Starting values per mode: 1, 5 and 6 get 60 seconds, 2 gets 25, 7 and 8 get
                    // 90, mode 3 gets 10 balls and mode 4 one ball. The score text always starts
                    // at "0"; GameMode 2 overwrites it with the saved score further down.
                    ScoreText.text = "0";
                    Timer = 60;
                    TimerText.text = Timer.ToString();
                    Timer_GameMode_Bool = true;
                }
                if (GameMode == 2)
                {
                    ScoreText.text = "0";
                    Timer = 25;
                    TimerText.text = Timer.ToString();
                    Timer_GameMode_Bool = true;
                }
                if (GameMode == 3)
                {
                    ScoreText.text = "0";
                    Avaible_Balls_Int = 10;
                    TimerText.text = Avaible_Balls_Int.ToString();
                    Timer_GameMode_Bool = false;
                }
                if (GameMode == 4)
                {
                    ScoreText.text = "0";
                    Avaible_Balls_Int = 1;
                    TimerText.text = Avaible_Balls_Int.ToString();
                    Timer_GameMode_Bool = false;
                }
                if (GameMode == 5)
                {
                    ScoreText.text = "0";
                    Timer = 60;
                    TimerText.text = Timer.ToString();
                    Timer_GameMode_Bool = true;
                }
                if (GameMode == 6)
                {
                    ScoreText.text = "0";
                    Timer = 60;
                    TimerText.text = Timer.ToString();
                    Timer_GameMode_Bool = true;
                }
                if (GameMode == 7)
                {
                    ScoreText.text = "0";
                    Timer = 90;
                    TimerText.text = Timer.ToString();
                    Timer_GameMode_Bool = true;
                }
                if (GameMode == 8)
                {
                    ScoreText.text = "0";
                    Timer = 90;
                    TimerText.text = Timer.ToString();
                    Timer_GameMode_Bool = true;
                }
            }
            else //MultiPlayer Stuff
            {
                // Multiplayer always uses a 60-second clock, keeper level 3 and the dust object
                // whatever the location.
                ScoreText.text = "0";
                Timer = 60;
                TimerText.text = Timer.ToString();
                Timer_GameMode_Bool = true;

                if (Dust_GO)
                {
                    Dust_GO.SetActive(true);
                }
                GoalKeeperLevel = 3;
                GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
            }

            // Wind flags are prepared only for the endless modes 1, 3 and 4.
            if (GameMode == 1 || GameMode == 3 || GameMode == 4)
            {
                for (int i = 0; i < StagesWind; i++)
                {
                    IncreaseWindOnce.Add(false);
                }
            }

            //Static Start Vectors
            Player1StartPos = Player1_Start.transform.position;
            // Start poses are captured before any play so both end methods can put the markers
            // back exactly.
            Player1StartRotation = Player1_Start.transform.eulerAngles;

            // Player2_Start is read only in multiplayer, the only mode whose end method restores
            // it.
            if (GameMode == 100)
            {
                Player2StartPos = Player2_Start.transform.position;
                Player2StartRotation = Player2_Start.transform.eulerAngles;
            }

            // Default multiplier for a fresh match; GameMode 2 replaces it with the saved one
            // next.
            Multiplier = 1;
            MultiPlayerText.text = "x" + Multiplier.ToString();

            // GameMode 2 continues across stages: the saved score, multiplier and progress count
            // come back. A saved multiplier of 0 (never set, or cleared after the final stage) is
            // treated as 1 and written back.
            if (GameMode == 2)
            {
                int LoadScoreInt = ObscuredPrefs.GetInt("TargetSafedScore");
                ScoreText.text = LoadScoreInt.ToString();
                ScoreInt = LoadScoreInt;

                int Multi = ObscuredPrefs.GetInt("TargetSafeMultiplier");
                if (Multi == 0)
                {
                    ObscuredPrefs.SetInt("TargetSafeMultiplier", 1);
                    Multi = 1;
                }
                Multiplier = Multi;
                MultiPlayerText.text = "x" + Multiplier.ToString();

                int Counter = ObscuredPrefs.GetInt("TargetSafeMultiplierCounter");
                MultiplierCounter = Counter;

                // All marks go off first, then the first MultiplierCounter marks come on, so the
                // display matches the restored count.
                for (int i = 0; i < MultiPlayerProgress.Length; i++)
                {
                    MultiPlayerProgress[i].SetActive(false);
                }
                for (int i = 0; i < MultiplierCounter; i++)
                {
                    MultiPlayerProgress[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Resets a multiplayer round for a rematch: shown score, multiplayer tally, totals, a
    /// 60-second clock and the multiplier. ScoreInt and StartBool are left as they are.
    /// </summary>
    public void RematchFunction2()
    {
        //Score Stuff
        ScoreText.text = "0";
        NewScoreInt = 0;
        TotalShootsStarted = 0;
        TotalShootsHitted = 0;
        Timer = 60;
        TimerText.text = Timer.ToString();
        Timer_GameMode_Bool = true;

        //Rematch Stuff
        for (int i = 0; i < Fans.Length; i++)
        {
            Fans[i].SetActive(false);
        }

        Multiplier = 1;
        MultiPlayerText.text = "x" + Multiplier.ToString();
    }

    /// <summary>
    /// Starts play: GameMode 2 repeats Awake's restore of saved stage progress, other modes reset
    /// the multiplier and shown score. Then StartBool turns on the countdown in Update and input is
    /// enabled.
    /// </summary>
    public void StartGame2()
    {
        if (GameMode == 2)
        {
            int LoadScoreInt = ObscuredPrefs.GetInt("TargetSafedScore");
            ScoreText.text = LoadScoreInt.ToString();
            ScoreInt = LoadScoreInt;

            int Multi = ObscuredPrefs.GetInt("TargetSafeMultiplier");
            if (Multi == 0)
            {
                ObscuredPrefs.SetInt("TargetSafeMultiplier", 1);
                Multi = 1;
            }
            Multiplier = Multi;
            MultiPlayerText.text = "x" + Multiplier.ToString();

            int Counter = ObscuredPrefs.GetInt("TargetSafeMultiplierCounter");
            MultiplierCounter = Counter;

            for (int i = 0; i < MultiPlayerProgress.Length; i++)
            {
                MultiPlayerProgress[i].SetActive(false);
            }
            // Loaded counts above the number of progress marks would index past the array; the
            // saved count comes from EndGameFunction, where it is at most 5.
            for (int i = 0; i < MultiplierCounter; i++)
            {
                MultiPlayerProgress[i].SetActive(true);
            }
        }
        else
        {
            // Only the shown score is reset here; ScoreInt keeps whatever it held.
            Multiplier = 1;
            MultiPlayerText.text = "x" + Multiplier.ToString();
            ScoreText.text = "0";
        }
        // Setting StartBool before enabling input lets Update start both the countdown and the end
        // checks from the next frame.
        StartBool = true;
        GetComponent<MouseSwipe>().enabled = true;
        GetComponent<ShootScript>().enabled = true;

        for (int i = 0; i < Fans.Length; i++)
        {
            Fans[i].SetActive(false);
        }
    }

    /// <summary>
    /// Ends a hit streak when the two counters differ, meaning not every shot since the last reset
    /// scored. Both go back to zero, and in ball modes one ball is taken and the display updated.
    /// Example: 4 started and 3 hit gives a reset and one ball fewer; 3 and 3 keeps the streak.
    /// </summary>
    public void CalcShootHitted()
    {
        if (ShootsHitted != Shoots_Started)
        {
            Shoots_Started = 0;
            ShootsHitted = 0;
            if (Timer_GameMode_Bool == false)
            {
                Avaible_Balls_Int--;
                TimerText.text = Avaible_Balls_Int.ToString();
            }
        }
    }

    /// <summary>
    /// Turns the goal triggers back on after ScoreFunc switched them off for a score.
    /// </summary>
    public void ResetGoal()
    {
        for (int i = 0; i < AllGoalTriggers.Length; i++)
        {
            AllGoalTriggers[i].SetActive(true);
        }
    }

    /// <summary>
    /// Handles one scored shot. Outside the tutorial it updates the bonus counters, streak,
    /// multiplier and keeper level, grants ice time or extra balls, computes distance-based points,
    /// adds them to ScoreInt and asks ShootScript for the next ball. The tutorial branch awards a
    /// flat amount and advances TutorialScript.
    /// </summary>
    public void ScoreFunc()
    {
        if (TutorialBool == false)
        {
            //Powerball and Extra Target Stuff
            ExtraPointsCounter++;
            // With the counter starting at 1, this fires on the 1st, 3rd, 5th score and so on,
            // since the reset to 0 makes the next even value two scores away.
            if (ExtraPointsCounter % 2 == 0 && ExtraPointsCounter != 0)
            {
                GetComponent<ShootScript>().ActivateMovableTargetBool = true;
                ExtraPointsCounter = 0;
            }
            PowerShotcounter++;
            // The interval is 7 minus the saved WindBreaker level: 0 gives a power shot every 7th
            // score, 2 every 5th. The level has to stay below 7 to keep the divisor positive.
            if (PowerShotcounter % (7 - ObscuredPrefs.GetInt("WindBreaker")) == 0 && PowerShotcounter != 0)
            {
                GetComponent<ShootScript>().PowerShotBool = true;
                PowerShotcounter = 0;
            }

            //Score and Points
            for (int i = 0; i < AllGoalTriggers.Length; i++)
            {
                // Triggers stay off until ResetGoal, so one shot is scored once.
                AllGoalTriggers[i].SetActive(false);
            }
            // The hit counters rise before CalcShootHitted, so a clean streak has equal counts and
            // survives the check.
            ShootsHitted++;
            MultiplierCounter++;
            TotalShootsHitted++;
            CalcShootHitted();

            if (GameMode != 100)
            {
                //BallMultipl
                if (Shoots_Started % 3 == 0 && ShootsHitted % 3 == 0 && Shoots_Started != 0 && ShootsHitted != 0 && ObscuredPrefs.GetInt("BallMultiplier") == 1)
                {
                    // With the saved BallMultiplier upgrade, every third hit of a clean streak (3
                    // of 3, 6 of 6) adds a second step toward the next multiplier.
                    MultiplierCounter++;
                }
                if (Timer_GameMode_Bool == true)
                {
                    // Same third-hit rule with the BallExtraTime upgrade in timed modes: one extra
                    // second.
                    if (Shoots_Started % 3 == 0 && ShootsHitted % 3 == 0 && Shoots_Started != 0 && ShootsHitted != 0 && ObscuredPrefs.GetInt("BallExtraTime") == 1)
                    {
                        Timer += 1;
                    }
                }
            }

            //Multiplier
            if (MultiplierCounter > 5)
            {
                // A sixth step (or a seventh via the bonus step) clears the counter and raises the
                // multiplier by one; any steps past six are lost.
                MultiplierCounter = 0;
                Multiplier++;
                MultiPlayerText.text = "x" + Multiplier.ToString();
                // Outside GameMode 2 the keeper rises with the multiplier. Past level 10 the
                // number keeps counting, but the text, keeper and obstacles are no longer updated;
                // obstacles get the keeper level itself here, not level minus one as in Awake.
                if (GameMode != 2)
                {

                    GoalKeeperLevel++;
                    if (GoalKeeperLevel <= 10)
                    {
                        GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
                        GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
                        GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel;
                    }
                }
            }
            // Redraws the marks for the new MultiplierCounter, at most five after the check above.
            for (int i = 0; i < MultiPlayerProgress.Length; i++)
            {
                MultiPlayerProgress[i].SetActive(false);
            }
            for (int i = 0; i < MultiplierCounter; i++)
            {
                MultiPlayerProgress[i].SetActive(true);
            }


            //Ice Extra Time or Extra Ball
            if (GameMode != 100)
            {
                // Applies to modes up to 4 except 2, which covers 1, 3 and 4.
                if (GameMode <= 4 && GameMode != 2)
                {
                    // A bonus needs both streak counters to be non-zero multiples of 5 plus
                    // ExtraBallCounter: the first at 5 of 5, the next at 6 of 6 once the counter
                    // is 1. Timed modes start ice time and clear StartBool so Update stops
                    // counting down.
                    if (Shoots_Started % (5 + ExtraBallCounter) == 0 && ShootsHitted % (5 + ExtraBallCounter) == 0 && Shoots_Started != 0 && ShootsHitted != 0)
                    {
                        if (Timer_GameMode_Bool == true)
                        {
                            IceTimeGO.GetComponent<IceTimeScript>().StartIceTime();
                            StartBool = false;
                        }
                        else
                        {
                            // The saved BonusBall upgrade doubles the grant: two balls instead of
                            // one, and ExtraBallCounter rises by 2, widening the next interval
                            // faster.
                            if (ObscuredPrefs.GetInt("BonusBall") == 1)
                            {
                                ExtraBallInt++;
                                Avaible_Balls_Int++;
                                ExtraBallCounter++;
                                ExtrBallInt++;
                            }

                            ExtrBallInt++;

                            // Streak counters restart so the next ball bonus needs a fresh run of
                            // hits.
                            Shoots_Started = 0;
                            ShootsHitted = 0;
                            ExtraBallCounter++;
                            Avaible_Balls_Int++;
                            TimerText.text = Avaible_Balls_Int.ToString();

                            ExtraBallText.text = ExtrBallInt.ToString();
                            ExtraBallImage.GetComponent<Animator>().Play("ExtraBallAnimation");
                        }
                    }
                }
            }
            // Cleared after it was shown, so the next bonus counts its balls from zero.
            ExtrBallInt = 0;

            //Reset Random Target
            TargetGO.SetActive(true);

            //SetPointsInt
            float DistanceToHitter = Vector3.Distance(Player.transform.position, AllGoalTriggers[0].transform.position);

            // Base points depend on the distance from Player to goal trigger 0: 25 up to 8 units,
            // 50 between 8 and 15, 75 from 15 on. Each is multiplied by Multiplier,
            // MultiplikatorInt and ExtraPoint; distance 10 with Multiplier 3, MultiplikatorInt 1
            // and ExtraPoint 2 gives 3 × 50 × 1 × 2 = 300.
            if (DistanceToHitter <= 8)
            {
                PointsInt = Multiplier * 25 * MultiplikatorInt * ExtraPoint;
                // In multiplayer the same bands also add 1, 2 or 3 to NewScoreInt.
                if (GameMode == 100)
                {
                    NewScoreInt += 1;
                }
            }

            if (DistanceToHitter > 8 && DistanceToHitter < 15)
            {
                PointsInt = Multiplier * 50 * MultiplikatorInt * ExtraPoint;
                if (GameMode == 100)
                {
                    NewScoreInt += 2;
                }
            }

            if (DistanceToHitter >= 15)
            {
                PointsInt = Multiplier * 75 * MultiplikatorInt * ExtraPoint;
                if (GameMode == 100)
                {
                    NewScoreInt += 3;
                }
            }

            ExtraMultiplier = ExtraPoint * MultiplikatorInt;

            // The award is handed to SendPointsBack and shown as "+points"; ScoreInt is raised
            // directly just below.
            EarnedPointsGO.GetComponent<SendPointsBack>().Points = PointsInt;
            EarnedPointsGO.GetComponent<Text>().text = "+" + PointsInt.ToString();
            EarnedPointsGO.GetComponent<Animator>().Play("PointsEarnedAnimation");

            //Add The Points
            ScoreInt = ScoreInt + PointsInt;

            // Restores normal game speed before the next ball is prepared.
            Time.timeScale = 1;

            GetComponent<ShootScript>().StartNewBallDelay();
        }
        else
        {
            //Score and Points
            TargetGO.SetActive(true);

            Time.timeScale = 1;

            GetComponent<ShootScript>().StartNewBallDelay();

            // The tutorial always awards the long-distance base of 75, whatever the real distance.
            PointsInt = Multiplier * 75 * MultiplikatorInt * ExtraPoint;
            ScoreInt = ScoreInt + PointsInt;

            EarnedPointsGO.GetComponent<SendPointsBack>().Points = PointsInt;
            EarnedPointsGO.GetComponent<Text>().text = "+" + PointsInt.ToString();
            EarnedPointsGO.GetComponent<Animator>().Play("PointsEarnedAnimation");

            // Checks run from the highest tutorial counter down, so if a step raises
            // TutorialCounterInt, the step for the new value is not reached in the same call.
            if (CornerHittedBool == true && TutorialScript.TutorialCounterInt == 8)
            {
                TutorialScript.Step15();
            }

            if (TutorialScript.TutorialCounterInt == 7 && CornerHittedBool == true)
            {
                TutorialScript.Step13();

                // After step 13 the bonus targets leave tutorial behaviour.
                for (int i = 0; i < GoalTargetsGO.Length; i++)
                {
                    GoalTargetsGO[i].GetComponent<ExtraBonus>().TutorialBool = false;
                }
            }

            if (TutorialScript.TutorialCounterInt == 6)
            {
                TutorialScript.Step10();
            }

            if (TutorialScript.TutorialCounterInt == 5)
            {
                TutorialScript.Step7();
            }

            if (TutorialScript.TutorialCounterInt == 4)
            {
                TutorialScript.Step5();
            }

            // Corner hits count for one score only.
            CornerHittedBool = false;

            GetComponent<ShootScript>().StartNewBallDelay();
        }

    }

    /// <summary>
    /// Tells ShootScript which side the player stands on from the ball's x against the target's x:
    /// ball to the right gives false, equal or left gives true.
    /// </summary>
    public void PositionPlayer()
    {
        if (BallGO.transform.position.x > TargetGO.transform.position.x)
        {
            GetComponent<ShootScript>().LeftBool = false;
        }
        else
        {
            GetComponent<ShootScript>().LeftBool = true;
        }
    }

    /// <summary>
    /// Shows a bonus award of 75 times the multiplier (Multiplier 4 gives "+300") and passes it to
    /// SendPointsBack; ScoreInt is not changed here.
    /// </summary>
    public void ExtraScoreFunc()
    {
        //Score and Points
        int ExtraPoints = 75;
        ExtraPoints = ExtraPoints * Multiplier;


        //Earned Points Handler
        ExtraEarnedPointsGO.GetComponent<Text>().text = "+" + ExtraPoints.ToString();
        ExtraEarnedPointsGO.GetComponent<SendPointsBack>().Points = ExtraPoints;
        ExtraEarnedPointsGO.GetComponent<Animator>().Play("ExtraPointsEarned");
    }

    public void ExtraTimeFunc()
    {
        // This local GameMode, read fresh from ObscuredPrefs, hides the field; only the
        // multiplayer test uses the field.
        int GameMode = ObscuredPrefs.GetInt("GameMode");
        if (this.GameMode != 100)
        {
            //Ice Time Handler
            if (Timer_GameMode_Bool == true && GameMode < 4 && GameMode != 2)
            {
                Timer += 2;
            }
        }
    }

    /// <summary>
    /// Shows the right result screen: the multiplayer board for 100, the normal board for other
    /// modes except 2, and in GameMode 2 the stage banner plus progress rewards. In GameMode 2
    /// EndGameFunction must run first, since it sets GotItBool and advances the saved stage.
    /// </summary>
    public void StartWinboard()
    {
        if (GameMode == 100)
        {
            WinBoard_MultiPlayerGO.SetActive(true);
            WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt2 = ScoreInt;
            WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalShotsInt = TotalShootsStarted;
            WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().HitShotsInt = TotalShootsHitted;
            WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().StartWinBoard();
        }
        else
        {
            if (GameMode != 2)
            {
                WinBoardGO.SetActive(true);
                WinBoardGO.GetComponent<WinBoard>().TotalScoreInt2 = ScoreInt;
                WinBoardGO.GetComponent<WinBoard>().TotalShotsInt = TotalShootsStarted;
                WinBoardGO.GetComponent<WinBoard>().HitShotsInt = TotalShootsHitted;
                WinBoardGO.GetComponent<WinBoard>().StartWinBoard();
            }
            else
            {
                

                {
                    // A reached target shows the success banner and stores experience, the high
                    // score and stage rewards.
                    if (GotItBool == true)
                    {
                        TargetScoreEnd_Banner.SetActive(true);

                        TargetScoreEnd_Banner_Score_Text.text = ScoreInt.ToString();

                        //HandleExperience
                        float ExtraPerc = (float)TotalShootsHitted / TotalShootsStarted;
                        // Experience is (hits × 50 × hit percentage + ScoreInt / 10) / 100,
                        // truncated. For 8 hits of 10 shots and a score of 2000: 80 percent, 8 ×
                        // 50 × 80 = 32000, plus 200, over 100 gives 322.
                        ExtraPerc *= 100;
                        int ExperiencePointsSave = (int)((TotalShootsHitted * 50 * ExtraPerc + ScoreInt / 10) / 100);
                        int SafedExp = ObscuredPrefs.GetInt("Experience");
                        SafedExp += ExperiencePointsSave;
                        ObscuredPrefs.SetInt("Experience", SafedExp);


                        int StageInt = ObscuredPrefs.GetInt("TargetScoreStage");
                        int HighScore = ObscuredPrefs.GetInt("HighscoreTargetMode");
                        if (ScoreInt > HighScore)
                        {
                            ObscuredPrefs.SetInt("HighscoreTargetMode", ScoreInt);
                        }
                        int TempMulti = ObscuredPrefs.GetInt("TargetSafeMultiplier");

                        // The target is 600 × stage squared in whole-number steps, then rounded
                        // down to a hundred: stage 3 gives 300 × 3 × 10 = 9000, / 5 = 1800, × 3 =
                        // 5400. The stage here was already advanced by EndGameFunction, so this is
                        // the next stage's target.
                        float NextScoreCalc = ((300 * StageInt) * 10) / 5 * StageInt;
                        int NextScore = (int)(NextScoreCalc / 100);
                        NextScore = NextScore * 100;

                        TargetScoreEnd_Banner_Next_Score_Text.text = NextScore.ToString("0");




                        TargetScoreEnd_Banner_Retry_Next_Btn_Text.text = "NEXT";

                        TargetScoreEnd_Banner_Level_Text.text = StageInt.ToString();


                        // Gold goes out when the advanced stage reaches 10, 20 and so on up to
                        // 100, starting at 10 and doubling each time up to 5120, doubled again
                        // with DoubleGold. A value of 10 follows clearing stage 9, since the saved
                        // stage was raised on success.
                        int StageNewInt = ObscuredPrefs.GetInt("TargetScoreStage");
                        if (StageNewInt == 10)
                        {
                            int GiveGold = 10;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 20)
                        {
                            int GiveGold = 20;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldAnimation_Text.gameObject.SetActive(true);
                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 30)
                        {
                            int GiveGold = 40;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 40)
                        {
                            int GiveGold = 80;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 50)
                        {
                            int GiveGold = 160;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 60)
                        {
                            int GiveGold = 320;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 70)
                        {
                            int GiveGold = 640;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 80)
                        {
                            int GiveGold = 1280;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        if (StageNewInt == 90)
                        {
                            int GiveGold = 2560;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");

                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);
                        }
                        // The last reward also ends the mode: "FinishedTargetMode" is set, and
                        // stage, multiplier, counter and saved score go back to zero. Next time a
                        // zero multiplier is read as 1 and EndGameFunction raises stage 0 to 1.
                        if (StageNewInt == 100)
                        {
                            int GiveGold = 5120;
                            if (ObscuredPrefs.GetInt("DoubleGold") == 1)
                            {
                                GiveGold = GiveGold * 2;
                            }
                            TargetScore_Gold_Text.gameObject.SetActive(true);
                            GoldAnimation_Text.gameObject.SetActive(true);

                            TargetScore_Gold_Text.text = GiveGold.ToString();

                            int GoldSave = ObscuredPrefs.GetInt("Gold");
                            GoldSave += GiveGold;
                            ObscuredPrefs.SetInt("Gold", GoldSave);

                            int TargetInt = StageInt;
                            TargetInt = 0;
                            ObscuredPrefs.SetFloat("FinishedTargetMode", 1);
                            ObscuredPrefs.SetInt("TargetScoreStage", TargetInt);
                            Multiplier = 0;
                            ObscuredPrefs.SetInt("TargetSafeMultiplier", Multiplier);
                            MultiplierCounter = 0;
                            ObscuredPrefs.SetInt("TargetSafeMultiplierCounter", MultiplierCounter);

                            ObscuredPrefs.SetInt("TargetSafedScore", 0);
                            ObscuredPrefs.SetInt("TargetScoreStage", 0);
                            ObscuredPrefs.SetInt("TargetSafeMultiplier", 0);

                            Taret_Score_Final_end_Banner.SetActive(true);

                            int HighscoreTarget = ObscuredPrefs.GetInt("HighscoreTargetMode");
                        }
                    }
                    else
                    {
                        // A missed target shows the score saved at the last cleared stage, not
                        // this match's ScoreInt, and offers a retry; the stage was not advanced,
                        // so the shown target is the one just missed.
                        TargetScoreEnd_Banner.SetActive(true);

                        TargetScoreEnd_Banner_Score_Text.text = ObscuredPrefs.GetInt("TargetSafedScore").ToString();

                        ResetBanner.SetActive(true);

                        int StageInt = ObscuredPrefs.GetInt("TargetScoreStage");
                        int TempMulti = ObscuredPrefs.GetInt("TargetSafeMultiplier");
                        if (TempMulti < 1)
                        {
                            TempMulti = 1;
                        }

                        float NextScoreCalc = ((300 * StageInt) * 10) / 5 * StageInt;
                        int NextScore = (int)(NextScoreCalc / 100);
                        NextScore = NextScore * 100;

                        TargetScoreEnd_Banner_Next_Score_Text.text = NextScore.ToString("0");

                        TargetScoreEnd_Banner_Retry_Next_Btn_Text.text = "RETRY";

                        TargetScoreEnd_Banner_Level_Text.text = StageInt.ToString();

                    }
                }
            }
        }
    }

    /// <summary>
    /// Answers the extra-time offer: a fresh 10-second clock, normal speed, end checks back on and
    /// input returned after half a second.
    /// </summary>
    public void GetExtraTime()
    {
        Timer = 10;
        Time.timeScale = 1;
        DontEndIt = false;
        // DelayControlBack waits in scaled time, so timeScale must be 1 before it starts or the
        // wait would not elapse.
        StartCoroutine(DelayControlBack());
    }

    /// <summary>
    /// Answers the extra-ball offer with exactly one ball, whatever count was left.
    /// </summary>
    public void GetExtraBall()
    {
        Avaible_Balls_Int = 1;
        TimerText.text = Avaible_Balls_Int.ToString();
        Time.timeScale = 1;
        DontEndIt = false;

        StartCoroutine(DelayControlBack());
    }

    /// <summary>
    /// Declining sets the clock to 0; Update ends the match only below 0, which the next frame's
    /// countdown reaches while StartBool is true.
    /// </summary>
    public void DontGotExtraTime()
    {
        Timer = 0;
        Time.timeScale = 1;
        DontEndIt = false;

        StartCoroutine(DelayControlBack());
    }

    /// <summary>
    /// Declining sets balls to 0, which meets Update's end test on the next frame while StartBool
    /// is true; the ball text is not refreshed.
    /// </summary>
    public void DontGotExtraBall()
    {
        Avaible_Balls_Int = 0;
        Time.timeScale = 1;
        DontEndIt = false;
        StartCoroutine(DelayControlBack());
    }

    /// <summary>
    /// Half-second pause before input comes back, so the tap that answered the offer is not taken
    /// as a swipe.
    /// </summary>
    IEnumerator DelayControlBack()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<MouseSwipe>().enabled = true;
        GetComponent<ShootScript>().enabled = true;
    }

    /// <summary>
    /// Runs the clock and the end test each frame. The clock counts down only while StartBool is
    /// set, the mode is timed and this is not the tutorial. The match ends on Timer below 0 or, in
    /// ball modes, on no balls left; both end methods clear StartBool, so the end runs once.
    /// </summary>
    private void Update()
    {
        if (StartBool == true && Timer_GameMode_Bool == true)
        {
            if (TutorialBool == false)
            {
                Timer = Timer - Time.deltaTime;
                // One decimal place, so 59.96 shows as "60.0".
                TimerText.text = Timer.ToString("0.0");
            }
        }

        if (DontEndIt == false)
        {
            if (Timer_GameMode_Bool == true)
            {
                if (Timer < 0)
                {
                    if (StartBool == true && Timer_GameMode_Bool == true)
                    {
                        if (GameMode != 100)
                        {
                            EndGameFunction();
                        }

                        else
                        {
                            EndGameFunction_MultiPlayer();
                        }
                    }
                }
            }
            else
            {
                if (StartBool == true && Timer_GameMode_Bool == false)
                {
                    if (Avaible_Balls_Int <= 0)
                    {
                        if (GameMode != 100)
                        {
                            EndGameFunction();
                        }
                        else
                        {
                            EndGameFunction_MultiPlayer();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends a multiplayer match: stops the spinning ball, shows a second-player shadow, resets both
    /// start markers, brings out the fans, plays victory or defeat on both characters by comparing
    /// ScoreInt with the opponent's total, swaps to the main camera's end animation, disables
    /// input, resets ShootScript and hides any created obstacle.
    /// </summary>
    void EndGameFunction_MultiPlayer()
    {
        Time.timeScale = 1;
        RotationBallGO.GetComponent<Animator>().Play("NoAnimation");

        // Uses the first shadow if it still exists, otherwise the second.
        if (GetComponent<StartMultiPlayerGame>().Player2Shadows[0])
        {
            GetComponent<StartMultiPlayerGame>().Player2Shadows[0].SetActive(true);
        }
        else
        {
            GetComponent<StartMultiPlayerGame>().Player2Shadows[1].SetActive(true);
        }

        Player1_Start.transform.position = Player1StartPos;
        Player1_Start.transform.eulerAngles = Player1StartRotation;
        Player2_Start.transform.position = Player2StartPos;
        Player2_Start.transform.eulerAngles = Player2StartRotation;

        for (int i = 0; i < Fans.Length; i++)
        {
            Fans[i].SetActive(true);
            Fans[i].GetComponent<FansRandomAnim>().StartBool = true;
        }
        // Cleared early so Update stops calling this method on later frames.
        StartBool = false;

        //Player ANim

        int GameMode1 = ObscuredPrefs.GetInt("GameMode");

        if (GameMode1 == 100)
        {
            MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.SetActive(true);
            // On a tie the first test plays defeat for the player, and the equality check below
            // then replaces it with victory.
            if (ScoreInt > WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22)
            {
                Player.GetComponent<Animator>().Play("VictoryJump2");
                MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.GetComponent<Animator>().Play("DefeatAnimation");
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
                MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.GetComponent<Animator>().Play("VictoryJump2");
            }
            if (ScoreInt == WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22)
            {
                Player.GetComponent<Animator>().Play("VictoryJump2");
                Player.GetComponent<Animator>().Play("VictoryJump2");
            }
        }

        Player1_Start.transform.position = Player1StartPos;
        Player1_Start.transform.eulerAngles = Player1StartRotation;
        Player2_Start.transform.position = Player2StartPos;
        Player2_Start.transform.eulerAngles = Player2StartRotation;

        IngameCamGO.SetActive(false);
        MainCamGO.SetActive(true);
        MainCamGO.GetComponent<Animator>().enabled = true;
        MainCamGO.GetComponent<Animator>().Play("EndAnimation_MultiPlayer");

        for (int i = 0; i < MultiPlayerProgress.Length; i++)
        {
            MultiPlayerProgress[i].SetActive(false);
        }

        MatchMakerGO.GetComponent<Matchmaker>().WasPlaying = false;
        GetComponent<MouseSwipe>().enabled = false;
        GetComponent<ShootScript>().enabled = false;
        GetComponent<ShootScript>().ResetGame2();
        IceTimeGO.GetComponent<GameSounds>().PlayEndSoundF();

        if (GetComponent<ObsticlesScript>().CreatedGO)
        {
            GetComponent<ObsticlesScript>().CreatedGO.SetActive(false);
        }
    }

    /// <summary>
    /// Ends a single-player match: resets the ball animation and start marker, brings out the fans,
    /// then picks the player's end animation by mode. In GameMode 2 it also checks the stage target
    /// and saves progress. Afterwards it swaps to the main camera, zeroes the clock, resets
    /// multiplier state outside GameMode 2, disables input and resets ShootScript.
    /// </summary>
    void EndGameFunction()
    {
        Time.timeScale = 1;
        RotationBallGO.GetComponent<Animator>().Play("NoAnimation");
        Player1_Start.transform.position = Player1StartPos;
        Player1_Start.transform.eulerAngles = Player1StartRotation;

        for (int i = 0; i < Fans.Length; i++)
        {
            Fans[i].SetActive(true);
            Fans[i].GetComponent<FansRandomAnim>().StartBool = true;
        }

        // This local value from ObscuredPrefs hides the field for the rest of the method.
        int GameMode = ObscuredPrefs.GetInt("GameMode");

        // Modes 1 and 3 to 8 share one rule: a score of 0 means defeat, beating the saved high
        // score means a victory jump, more than half of it means the win animation with the player
        // lowered by 0.1, else defeat. With a high score of 3000, 1600 beats 1500 and gets the win
        // animation. High scores are only read here.
        if (GameMode == 1)
        {
            if (ScoreInt != 0)
            {
                int HighScore = ObscuredPrefs.GetInt("HighscoreTimeAttack");
                if (ScoreInt > HighScore)
                {
                    Player.GetComponent<Animator>().Play("VictoryJump2");
                }
                else
                {
                    if (ScoreInt > (HighScore / 2))
                    {
                        Player.GetComponent<Animator>().Play("WinAnimation");
                        Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
                    }

                    else
                    {
                        Player.GetComponent<Animator>().Play("DefeatAnimation");
                    }
                }
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
            }
        }

        if (GameMode == 2)
        {
            int StageInt = ObscuredPrefs.GetInt("TargetScoreStage");
            // A stage below 1 (unset, or cleared after the final stage) is treated and saved as
            // stage 1.
            if (StageInt < 1)
            {
                StageInt = 1;
                ObscuredPrefs.SetInt("TargetScoreStage", 1);
            }
            int TempMulti = ObscuredPrefs.GetInt("TargetSafeMultiplier");
            if (TempMulti < 1)
            {
                TempMulti = 1;
            }

            // Same target formula as in StartWinboard, here for the stage just played: stage 1
            // needs 600 points.
            float NextScoreCalc = ((300 * StageInt) * 10) / 5 * StageInt;
            int NextScore = (int)(NextScoreCalc / 100);
            NextScore = NextScore * 100;

            if (ScoreInt >= NextScore)
            {

                // Success advances the saved stage and stores multiplier, progress count and
                // score, so the next stage resumes from them in Awake or StartGame2.
                GotItBool = true;

                StageInt++;
                ObscuredPrefs.SetInt("TargetScoreStage", StageInt);

                ObscuredPrefs.SetInt("TargetSafeMultiplier", Multiplier);
                ObscuredPrefs.SetInt("TargetSafeMultiplierCounter", MultiplierCounter);
                ObscuredPrefs.SetInt("TargetSafedScore", ScoreInt);

                Player.GetComponent<Animator>().Play("VictoryJump2");

                //Banner Added From Here

                int CounterStart = ObscuredPrefs.GetInt("CommercialCounter");
                CounterStart++;
                ObscuredPrefs.SetInt("CommercialCounter", CounterStart);

                // Every sixth finished stage match shows a fullscreen ad, except when the new
                // stage is a multiple of 10, where the gold reward banner appears instead.
                if (CounterStart % 6 == 0 && CounterStart != 0 && StageInt % 10 != 0)
                {
                    CommercialGO.GetComponent<CommercialOn>().ShowFullscreen();
                }

                //End Commerical
            }
            else
            {
                int CounterStart = ObscuredPrefs.GetInt("CommercialCounter");
                CounterStart++;
                ObscuredPrefs.SetInt("CommercialCounter", CounterStart);

                // Failed attempts advance the same ad counter, with no exception for reward
                // stages.
                if (CounterStart % 6 == 0 && CounterStart != 0)
                {
                    CommercialGO.GetComponent<CommercialOn>().ShowFullscreen();
                }

                Player.GetComponent<Animator>().Play("DefeatAnimation");

            }
        }

        if (GameMode == 3)
        {
            if (ScoreInt != 0)
            {
                int HighScore = ObscuredPrefs.GetInt("HighscoreArcade");
                if (ScoreInt > HighScore)
                {
                    Player.GetComponent<Animator>().Play("VictoryJump2");
                }
                else
                {
                    if (ScoreInt > (HighScore / 2))
                    {
                        // Only mode 3 turns off root motion before the win animation.
                        Player.GetComponent<Animator>().applyRootMotion = false;
                        Player.GetComponent<Animator>().Play("WinAnimation");
                        Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
                    }

                    else
                    {
                        Player.GetComponent<Animator>().Play("DefeatAnimation");
                    }
                }
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
            }
        }

        if (GameMode == 4)
        {
            if (ScoreInt != 0)
            {
                int HighScore = ObscuredPrefs.GetInt("HighscoreExpert");
                if (ScoreInt > HighScore)
                {
                    Player.GetComponent<Animator>().Play("VictoryJump2");
                }
                else
                {
                    if (ScoreInt > (HighScore / 2))
                    {
                        Player.GetComponent<Animator>().Play("WinAnimation");
                        Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
                    }

                    else
                    {
                        Player.GetComponent<Animator>().Play("DefeatAnimation");
                    }
                }
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
            }
        }

        if (GameMode == 5)
        {
            if (ScoreInt != 0)
            {
                int HighScore = ObscuredPrefs.GetInt("HighscoreBarricade");
                if (ScoreInt > HighScore)
                {
                    Player.GetComponent<Animator>().Play("VictoryJump2");
                }
                else
                {
                    if (ScoreInt > (HighScore / 2))
                    {
                        Player.GetComponent<Animator>().Play("WinAnimation");
                        Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
                    }

                    else
                    {
                        Player.GetComponent<Animator>().Play("DefeatAnimation");
                    }
                }
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
            }
        }

        if (GameMode == 6)
        {
            if (ScoreInt != 0)
            {
                int HighScore = ObscuredPrefs.GetInt("HighscorePolesChallenge");
                if (ScoreInt > HighScore)
                {
                    Player.GetComponent<Animator>().Play("VictoryJump2");
                }
                else
                {
                    if (ScoreInt > (HighScore / 2))
                    {
                        Player.GetComponent<Animator>().Play("WinAnimation");
                        Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
                    }

                    else
                    {
                        Player.GetComponent<Animator>().Play("DefeatAnimation");
                    }
                }
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
            }
        }

        if (GameMode == 7)
        {
            if (ScoreInt != 0)
            {
                int HighScore = ObscuredPrefs.GetInt("HighscoreCardBordChallenge");
                if (ScoreInt > HighScore)
                {
                    Player.GetComponent<Animator>().Play("VictoryJump2");
                }
                else
                {
                    if (ScoreInt > (HighScore / 2))
                    {
                        Player.GetComponent<Animator>().Play("WinAnimation");
                        Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
                    }

                    else
                    {
                        Player.GetComponent<Animator>().Play("DefeatAnimation");
                    }
                }
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
            }
        }

        if (GameMode == 8)
        {
            int HighScore = ObscuredPrefs.GetInt("HighscoreWallChallenge");
            if (ScoreInt != 0)
            {
                if (ScoreInt > HighScore)
                {
                    Player.GetComponent<Animator>().Play("VictoryJump2");
                }
                else
                {
                    if (ScoreInt > (HighScore / 2))
                    {
                        Player.GetComponent<Animator>().Play("WinAnimation");
                        Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
                    }

                    else
                    {
                        Player.GetComponent<Animator>().Play("DefeatAnimation");
                    }
                }
            }
            else
            {
                Player.GetComponent<Animator>().Play("DefeatAnimation");
            }
        }

        Player1_Start.transform.position = Player1StartPos;
        Player1_Start.transform.eulerAngles = Player1StartRotation;

        MainCamGO.SetActive(true);
        IngameCamGO.SetActive(false);
        MainCamGO.GetComponent<Animator>().enabled = true;
        MainCamGO.GetComponent<Animator>().Play("EndAnimation");
        // The clock is zeroed so the display reads "0" rather than a negative remainder.
        Timer = 0;
        TimerText.text = "0";

        // GameMode 2 keeps its multiplier and counter in memory; they were saved above only on
        // success.
        if (GameMode != 2)
        {
            Multiplier = 1;
            MultiPlayerText.text = "x" + Multiplier.ToString();
            MultiplierCounter = 0;
        }

        for (int i = 0; i < MultiPlayerProgress.Length; i++)
        {
            MultiPlayerProgress[i].SetActive(false);
        }

        // Clearing StartBool stops Update from running this again.
        StartBool = false;
        GetComponent<MouseSwipe>().enabled = false;
        GetComponent<ShootScript>().enabled = false;
        GetComponent<ShootScript>().ResetGame2();
        IceTimeGO.GetComponent<GameSounds>().PlayEndSoundF();

        // Any obstacle object that ObsticlesScript created is hidden so it does not stay on the
        // end screen.
        if (GetComponent<ObsticlesScript>().CreatedGO)
        {
            GetComponent<ObsticlesScript>().CreatedGO.SetActive(false);
        }
    }

}
