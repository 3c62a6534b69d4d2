/*
 * Plays whole matches of Level1 and the Tutorial scene and checks scores, HUD text, stage and
 * reward prefs, and what ends each mode. Level writes prefs and seeds Random with 7 after the
 * scene starts. StartMatch presses start and waits out the countdown, and Straight kicks a
 * vertical swipe and waits 3 s for the shot to settle. Many tests skip play by writing StartScript
 * fields directly: ScoreInt, Timer, Multiplier or Avaible_Balls_Int. A negative Timer, or zero
 * balls, ends the match, after which the end screens are read a few seconds later.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using static Scene;

public class MatchTests : GameTest
{
    /// <summary>
    /// Looked up on every use, so it always reads the StartScript of the scene currently loaded.
    /// </summary>
    static StartScript Logic { get { return Script<StartScript>("GameLogic"); } }

    static void Level(int mode, params (string key, int value)[] prefs)
    {
        PlayerPrefs.SetInt("GameMode", mode);
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        Commands.Start("Level1");
        // Seeding after the start makes the draws that follow repeat between runs.
        UnityEngine.Random.InitState(7);
    }

    static void StartMatch()
    {
        Commands.Press("StartScene", "StartScene.StartGame");
        // The countdown shows Go at about 3 s (see StartScenePicksThePlayerAndCountsDown), so 3.1
        // s is just past it.
        Commands.Wait(3.1f);
    }

    /// <summary>
    /// The swipe runs from y 300 to 1500 at a constant x, so it has angle 0.
    /// </summary>
    static void Straight() { Commands.Swipe(540, 300, 540, 1500); Commands.Wait(3f); }

    static void WaitForHit()
    {
        // Polls for at most 150 × 0.02 = 3 s until the first hit is counted.
        for (int i = 0; i < 150 && Logic.TotalShootsHitted == 0; i++) Commands.Wait(0.02f);
    }

    /// <summary>
    /// Moves the spawn point along z only. PointsGoByDistanceBand uses it to change the shot
    /// distance.
    /// </summary>
    static void ToSpawn(float z) { Engine.FindAny("Spawn").transform.position = new Vector3(0, 0, z); }

    [Fact]
    public void TutorialStepsByButtonThenByScoringShots()
    {
        Commands.Start("Tutorial");
        Commands.Press("TutorialLogic", "TutorialScript.Step1");
        Assert.True(Active("TutorialBorder1") && !Active("TutorialBorder0"));
        Commands.Press("TutorialLogic", "TutorialScript.Step2");
        Commands.Press("TutorialLogic", "TutorialScript.Step3");
        // A shot during step 3 must not count as started.
        Straight();
        Assert.Equal(0, Logic.TotalShootsStarted);
        Commands.Press("TutorialLogic", "TutorialScript.Step4");
        // After the step 4 shot the next border shows and swiping is disabled until the button for
        // step 6.
        Straight();
        Assert.True(Active("TutorialBorder3"));
        Assert.False(Script<MouseSwipe>("GameLogic").enabled);
        Commands.Press("TutorialLogic", "TutorialScript.Step6");
        Straight();
        Assert.True(Active("TutorialBorder4") && Active("TutorialWall"));
        Commands.Press("TutorialLogic", "TutorialScript.Step8");
        Commands.Press("TutorialLogic", "TutorialScript.Step9");
        Straight();
        Assert.True(Active("TutorialBorder6"));
        Commands.Press("TutorialLogic", "TutorialScript.Step11");
        Commands.Press("TutorialLogic", "TutorialScript.Step12");
        Straight();
        // A straight shot at step 12 does not advance the tutorial. The swipe to (150, 1900) does,
        // and brings border 8.
        Assert.False(Active("TutorialBorder8"));
        Commands.Swipe(540, 300, 150, 1900);
        Commands.Wait(3f);
        Assert.True(Active("TutorialBorder8"));
        Commands.Press("TutorialLogic", "TutorialScript.Step14");
        Straight();
        Assert.True(Active("TutorialBorder9"));
        // TutorialDone is already set before finishing.
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
        PlayerPrefs.SetInt("Experience", 500);
        // Finishing with 500 experience leaves 2500, so it adds 2000 and returns to the main menu.
        Commands.Press("TutorialLogic", "TutorialScript.FinishTutorial");
        Commands.Wait(0.1f);
        Assert.Equal(2500, PlayerPrefs.GetInt("Experience"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void QuittingTheTutorialMarksItDoneWithoutExperience()
    {
        Commands.Start("Tutorial");
        Commands.Press("TutorialLogic", "TutorialScript.QuitTutorial");
        Commands.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
        Assert.Equal(0, PlayerPrefs.GetInt("Experience"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// A stored stage of 0 is shown and saved back as 1. Per row, TargetText and NextTargetText are
    /// the mode's targets. TimerText holds 60 s for mode 1 and 25 for mode 2, but 10 and 1 for
    /// modes 3 and 4, the only ones with a BallHud instead of a TimerHud.
    /// </summary>
    [Theory]
    [InlineData(1, "TimeAttackStage", 3, "6500", "7000", "60")]
    [InlineData(3, "ArcadeModeStage", 0, "5500", "6000", "10")]
    [InlineData(4, "ExpertModeStage", 2, "2000", "2500", "1")]
    [InlineData(2, "TargetScoreStage", 3, "0", "5400", "25")]
    public void HudShowsEachModesStageAndTargets(int mode, string stageKey, int stage, string target, string next, string timer)
    {
        Level(mode, (stageKey, stage));
        Assert.Equal(System.Math.Max(stage, 1).ToString(), Text("StageText"));
        Assert.Equal(System.Math.Max(stage, 1), PlayerPrefs.GetInt(stageKey));
        Assert.Equal(target, Text("TargetText"));
        Assert.Equal(next, Text("NextTargetText"));
        Assert.Equal(timer, Text("TimerText"));
        Assert.Equal(mode == 3 || mode == 4, Find("BallHud") != null);
        Assert.Equal(mode != 3 && mode != 4, Find("TimerHud") != null);
    }

    /// <summary>
    /// Modes 5 to 8 run 60, 60, 90 and 90 on the timer and set TargetScoreStage to 1.
    /// </summary>
    [Theory]
    [InlineData(5, "60")]
    [InlineData(6, "60")]
    [InlineData(7, "90")]
    [InlineData(8, "90")]
    public void ChallengesRunTheirTime(int mode, string seconds)
    {
        Level(mode);
        Assert.Equal(seconds, Text("TimerText"));
        Assert.Equal(1, PlayerPrefs.GetInt("TargetScoreStage"));
    }

    [Fact]
    public void StartScenePicksThePlayerAndCountsDown()
    {
        // YourPlayer 1 picks the second player, so only Shadow2 remains.
        Level(1, ("YourPlayer", 1));
        Assert.True(Find("Shadow1") == null && Find("Shadow2") != null);
        Assert.Equal("StartIdle", Script<Animator>("Player2").state);
        Commands.Press("StartScene", "StartScene.StartGame");
        // Countdown timeline after StartGame: Three with a beep at 0.3 s, Two at 1.3, One at 2.3
        // (match not yet started), Go at 3.3. At Go the countdown hides, the match starts and
        // swiping is enabled.
        Commands.Wait(0.3f);
        Assert.Equal("Three", Script<UnityEngine.UI.Image>("CountDown").sprite.name);
        Assert.Equal("Beep", Sound("StartScene"));
        Commands.Wait(1f);
        Assert.Equal("Two", Script<UnityEngine.UI.Image>("CountDown").sprite.name);
        Commands.Wait(1f);
        Assert.Equal("One", Script<UnityEngine.UI.Image>("CountDown").sprite.name);
        Assert.False(Logic.StartBool);
        Commands.Wait(1f);
        Assert.Equal("Go", Sound("StartScene"));
        Assert.False(Active("CountDown"));
        Assert.True(Logic.StartBool && Script<MouseSwipe>("GameLogic").enabled);
        Assert.False(Active("StartButton"));
    }

    [Fact]
    public void TargetModeWithoutStartBannerStartsAtOnce()
    {
        // At stage 4 the start banner shows 1000 and 1250 and holds the match until dismissed.
        Level(2, ("TargetScoreStage", 4));
        Assert.Equal("1000", Text("StartBannerScore"));
        Assert.Equal("1250", Text("StartBannerNext"));
        Assert.False(Logic.StartBool);
        // With NoStartBanner the match starts by itself after the countdown.
        Level(2, ("NoStartBanner", 1));
        Commands.Wait(3.1f);
        Assert.True(Logic.StartBool);
    }

    [Fact]
    public void SwipeKicksTheBallAndTheKeeperReacts()
    {
        Level(1);
        StartMatch();
        // A 50-pixel drag comes first. The values read below are those of the following full
        // swipe.
        Commands.Swipe(540, 300, 540, 350);
        Commands.Wait(1f);
        Commands.Swipe(540, 300, 540, 1500);
        MouseSwipe swipe = Script<MouseSwipe>("GameLogic");
        // The full vertical swipe reads height 0.78125, speed 0.25 and angle 0.
        Assert.Equal(0.78125f, swipe.SwipeHeight, 3);
        Assert.Equal(0.25f, swipe.SwipeSpeed, 3);
        Assert.Equal(0f, swipe.swipeAngle, 3);
        Assert.Equal(true, Script<Animator>("Player1").parameters["ShootBool"]);
        // At 0.32 s after the swipe the ball flies at z speed -17.1..-16.7 and y speed 4.3..4.7.
        Commands.Wait(0.32f);
        Vector3 v = Script<Rigidbody>("Ball").velocity;
        Assert.InRange(v.z, -17.1f, -16.7f);
        Assert.InRange(v.y, 4.3f, 4.7f);
        // Keeper timeline: the Middle4 dive at 0.82 s, the left hand at the final target at 0.97
        // s, and back to Idle at 3.32 s with the ball's hit counter and the shot timer reset.
        Commands.Wait(0.5f);
        Assert.Equal("Middle4", Script<Animator>("GoalKeeper").state);
        Commands.Wait(0.15f);
        Assert.True(Find("LeftHand").transform.position == Find("FinalTarget").transform.position);
        Commands.Wait(2.35f);
        Assert.Equal("Idle", Script<Animator>("GoalKeeper").state);
        Assert.Equal(0, Script<HitScript>("Ball").HitCounterInt);
        Assert.False(Script<ShootScript>("GameLogic").startTimer);
    }

    [Fact]
    public void ADragAfterTheKickCurvesTheBall()
    {
        Level(1);
        StartMatch();
        Commands.Swipe(540, 300, 540, 1500);
        Commands.Wait(0.32f);
        // A second drag to x 300 over 0.3 s, while the ball is in flight, gives it an x speed
        // above 0.5.
        Commands.Swipe(540, 900, 300, 900, 0.3f);
        Assert.True(Script<Rigidbody>("Ball").velocity.x > 0.5f);
    }

    [Fact]
    public void AShotFarToTheSideMisses()
    {
        Level(1);
        StartMatch();
        // A swipe ending at x 1040 counts as a started shot but scores nothing.
        Commands.Swipe(540, 300, 1040, 900);
        Commands.Wait(3f);
        Assert.Equal(0, Logic.ScoreInt);
        Assert.Equal(1, Logic.TotalShootsStarted);
    }

    /// <summary>
    /// A shot to (150, 1900) 0.9 s later finds a level 1 keeper only looking to the left goal. At
    /// level 10 he is in the Left1 dive.
    /// </summary>
    [Theory]
    [InlineData(1, "LookLeftGoal")]
    [InlineData(10, "Left1")]
    public void KeeperJumpsForACornerOnlyFromHisLevel(int level, string state)
    {
        Level(1);
        StartMatch();
        Script<GoalKeeperLevelUp>("GameLogic").LevelGoalKeeperUp2(level);
        Commands.Swipe(540, 300, 150, 1900);
        Commands.Wait(0.9f);
        Assert.Equal(state, Script<Animator>("GoalKeeper").state);
    }

    [Fact]
    public void AHitScoresPointsShownAtTheEndOfTheAnimation()
    {
        Level(1);
        StartMatch();
        Commands.Swipe(540, 300, 540, 1500);
        // The 50 points count at once and show as +50, but ScoreText stays 0 until 1.7 s later.
        WaitForHit();
        Assert.Equal(50, Logic.ScoreInt);
        Assert.Equal("+50", Text("EarnedPoints"));
        Assert.Equal("0", Text("ScoreText"));
        Assert.True(Active("ProgressArrow0"));
        Commands.Wait(1.7f);
        Assert.Equal("50", Text("ScoreText"));
    }

    /// <summary>
    /// With the spawn at z -4, 0 and 6.5 a hit scores 25, 50 and 75. The spawn at 6.5 gets a longer
    /// swipe to y 1900.
    /// </summary>
    [Theory]
    [InlineData(-4f, 25)]
    [InlineData(0f, 50)]
    [InlineData(6.5f, 75)]
    public void PointsGoByDistanceBand(float spawnZ, int points)
    {
        Level(1);
        StartMatch();
        ToSpawn(spawnZ);
        Commands.Swipe(540, 300, 540, spawnZ > 0 ? 1900 : 1500);
        Commands.Wait(3f);
        Assert.Equal(points, Logic.ScoreInt);
    }

    [Fact]
    public void SixHitsRaiseTheMultiplierAndTheKeeper()
    {
        Level(3);
        StartMatch();
        while (Logic.TotalShootsHitted < 6) Straight();
        Assert.Equal(2, Logic.Multiplier);
        Assert.Equal("x2", Text("MultiplierText"));
        Assert.Equal("2", Text("KeeperLevelText"));
        Assert.Equal(2, Script<projectileTargeter>("Ball").GoalKeeperlevelInt);
        Assert.Equal(2, Script<ObsticlesScript>("GameLogic").ObistclesLevel);
        Assert.True(Find("Obstacle2(Clone)") != null);
    }

    [Fact]
    public void TargetModeKeepsTheKeeperLevel()
    {
        Level(2, ("NoStartBanner", 1), ("TargetScoreStage", 1));
        Commands.Wait(3.1f);
        // Timer 100 keeps the clock from ending the match during the loop. The multiplier still
        // rises to 2 while the keeper stays at level 1.
        Logic.Timer = 100;
        while (Logic.TotalShootsHitted < 6) Straight();
        Assert.Equal(2, Logic.Multiplier);
        Assert.Equal(1, Logic.GoalKeeperLevel);
    }

    [Fact]
    public void FiveStraightHitsGiveABallModeAnExtraBall()
    {
        Level(3);
        StartMatch();
        while (Logic.TotalShootsHitted < 5) Straight();
        // In mode 3 five hits add an extra ball, reaching 11 balls, and play the extra ball
        // animation.
        Assert.Equal(11, Logic.Avaible_Balls_Int);
        Assert.Equal("1", Text("ExtraBallText"));
        Assert.Equal("ExtraBallAnimation", Script<Animator>("ExtraBallImage").state);
    }

    [Fact]
    public void FiveStraightHitsFreezeATimedModesClock()
    {
        Level(1);
        StartMatch();
        // Up to 12 shots, each polled for up to 3 s, until the ice effect shows.
        for (int shot = 0; shot < 12 && !Active("IceEffect"); shot++)
        {
            Commands.Swipe(540, 300, 540, 1500);
            for (int i = 0; i < 150 && !Active("IceEffect"); i++) Commands.Wait(0.02f);
        }
        Assert.True(Active("IceEffect"));
        // The streak counters must both be 5 when the freeze starts.
        Assert.Equal(5, Logic.ShootsHitted);
        Assert.Equal(5, Logic.Shoots_Started);
        Assert.Equal("IceTime", Sound("IceTime"));
        // The timer does not move for 2 s. By 4.5 s it runs again and is below the frozen value.
        float frozen = Logic.Timer;
        Commands.Wait(2f);
        Assert.Equal(frozen, Logic.Timer);
        Commands.Wait(2.5f);
        Assert.True(Logic.StartBool);
        Assert.True(Logic.Timer < frozen);
    }

    [Fact]
    public void EverySecondHitBringsTheMovingTargetAndSeventhThePowerShot()
    {
        Level(3);
        StartMatch();
        Assert.False(Active("MovableTarget"));
        // The moving target appears after the first shot with a multiplier of 2 or 3. It is gone
        // once two hits are counted.
        Straight();
        Assert.True(Active("MovableTarget"));
        Assert.Contains(Script<ExtraBonus>("MovableTarget").MultiPlikator, new[] { 2, 3 });
        while (Logic.TotalShootsHitted < 2) Straight();
        Assert.False(Active("MovableTarget"));
        while (Logic.TotalShootsHitted < 6) Straight();
        // The power shot is not active after six hits and is after the seventh.
        Assert.False(Active("PowerShotGlow"));
        while (Logic.TotalShootsHitted < 7) Straight();
        Assert.True(Active("PowerShotGlow"));
        Assert.True(Script<ShootSoundScript>("Player1").PowerShotBool);
    }

    [Fact]
    public void TimeAttackEndsWithReactionWinBoardAndStage()
    {
        // Starts with highscore 20 and 10 gold. One hit of 50 is scored, then the timer is set to
        // 0.1 so the match ends within the 0.2 s wait.
        Level(1, ("HighscoreTimeAttack", 20), ("Gold", 10));
        StartMatch();
        Commands.Swipe(540, 300, 540, 1500);
        WaitForHit();
        Logic.Timer = 0.1f;
        Commands.Wait(0.2f);
        Assert.Equal("VictoryJump2", Script<Animator>("Player1").state);
        Assert.Equal("EndAnimation", Script<Animator>("MainCamera").state);
        Assert.False(Script<MouseSwipe>("GameLogic").enabled);
        Commands.Wait(5f);
        // Five seconds later the board shows 50 points, 1 shot, 1 hit, 100 %, 60 experience and 2
        // gold. Gold is 10 + 2 = 12. 50 beats the highscore of 20, so it is saved and flagged as
        // new. The stage stays 1.
        Assert.Equal(new[] { "50", "1", "1", "100", "60", "2" }, new[] { "WinPoints", "WinShots", "WinHits", "WinPercentage", "WinExperience", "WinGold" }.Select(Text));
        Assert.Equal(50, PlayerPrefs.GetInt("HighscoreTimeAttack"));
        Assert.Equal(12, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(60, PlayerPrefs.GetInt("Experience"));
        Assert.Equal(1, PlayerPrefs.GetInt("TimeAttackStage"));
        Assert.True(Active("NewHighScore"));
        // Retry reloads Level1.
        Commands.Press("WinBoard", "WinBoard.Retry");
        Commands.Wait(0.02f);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    /// <summary>
    /// From stage 1 in mode 1 a score of 5499 keeps the stage and 5501 raises it. In mode 4, 1501
    /// raises it. Timer -1 with 0 balls ends the match whatever the mode, and with no shots the
    /// percentage is 0.
    /// </summary>
    [Theory]
    [InlineData(1, "TimeAttackStage", 5499, 1)]
    [InlineData(1, "TimeAttackStage", 5501, 2)]
    [InlineData(4, "ExpertModeStage", 1501, 2)]
    public void StageRisesOnlyPastItsTarget(int mode, string stageKey, int score, int stage)
    {
        Level(mode, (stageKey, 1));
        StartMatch();
        Logic.ScoreInt = score;
        Logic.Timer = -1;
        Logic.Avaible_Balls_Int = 0;
        Commands.Wait(5f);
        Assert.Equal(stage, PlayerPrefs.GetInt(stageKey));
        Assert.Equal("0", Text("WinPercentage"));
    }

    [Fact]
    public void ArcadeEndsAfterItsBallsAreMissedAndExpertAfterOne()
    {
        Level(4, ("HighscoreExpert", 100));
        StartMatch();
        // Expert mode ends after its first miss: defeat animation at 3 s, the board 2.5 s later.
        // The old highscore of 100 stays, as the score is 0.
        Commands.Swipe(540, 300, 1040, 900);
        Commands.Wait(3f);
        Assert.Equal("DefeatAnimation", Script<Animator>("Player1").state);
        Commands.Wait(2.5f);
        Assert.True(Active("WinBoard"));
        Assert.Equal(100, PlayerPrefs.GetInt("HighscoreExpert"));
    }

    /// <summary>
    /// At stage 2, 2400 is enough for NEXT and 2399 gives RETRY. Stage 9 at 48600 reaches 10 and
    /// pays 10 gold. Only NEXT saves the score and multiplier 3 for the next stage; otherwise they
    /// are stored as 0 and 1.
    /// </summary>
    [Theory]
    [InlineData(2, 2400, "NEXT", 3, 0)]
    [InlineData(2, 2399, "RETRY", 2, 0)]
    [InlineData(9, 48600, "NEXT", 10, 10)]
    public void TargetModeReachesTheNextStageAtItsScore(int stage, int score, string button, int newStage, int gold)
    {
        Level(2, ("NoStartBanner", 1), ("TargetScoreStage", stage));
        Commands.Wait(3.1f);
        Logic.ScoreInt = score;
        Logic.Multiplier = 3;
        Logic.Timer = -1;
        Commands.Wait(2.5f);
        Assert.Equal(button, Text("BannerButton"));
        Assert.Equal(newStage, PlayerPrefs.GetInt("TargetScoreStage"));
        Assert.Equal(gold, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(button == "NEXT" ? score : 0, PlayerPrefs.GetInt("TargetSafedScore"));
        Assert.Equal(button == "NEXT" ? 3 : 1, PlayerPrefs.GetInt("TargetSafeMultiplier"));
    }

    [Fact]
    public void TargetModeCarriesScoreAndMultiplierToTheNextStage()
    {
        // The saved score, multiplier and counter are loaded at stage 3. The multiplier shows
        // before the match starts, and progress arrows are lit up to arrow 2.
        Level(2, ("NoStartBanner", 1), ("TargetScoreStage", 3), ("TargetSafedScore", 900), ("TargetSafeMultiplier", 2), ("TargetSafeMultiplierCounter", 3));
        Assert.Equal("x2", Text("MultiplierText"));
        Assert.True(Active("ProgressArrow2") && !Active("ProgressArrow3"));
        Commands.Wait(3.1f);
        Assert.Equal(900, Logic.ScoreInt);
        Assert.Equal(3, Logic.MultiplierCounter);
    }

    [Fact]
    public void FinalTargetStageShowsTheFinalBanner()
    {
        Level(2, ("NoStartBanner", 1), ("TargetScoreStage", 99));
        Commands.Wait(3.1f);
        // A large score at stage 99 shows the final banner, resets the stage to 0 and pays 5120
        // gold.
        Logic.ScoreInt = 6000000;
        Logic.Timer = -1;
        Commands.Wait(2.5f);
        Assert.True(Active("FinalBanner"));
        Assert.Equal(0, PlayerPrefs.GetInt("TargetScoreStage"));
        Assert.Equal(5120, PlayerPrefs.GetInt("Gold"));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void EveryFifthGamePlaysAVideoUnlessNoCommercial(int noCommercial, int videos)
    {
        // CommercialCounter 4 makes this the fifth game. An ad is logged once, as a line starting
        // with "ad:", unless NoCommercial is 1.
        Level(1, ("CommercialCounter", 4), ("NoCommercial", noCommercial), ("Gold", 0));
        StartMatch();
        Logic.Timer = -1;
        Commands.Wait(2.5f);
        Assert.Equal(videos, Engine.Output.Count(l => l.StartsWith("ad:")));
        Assert.Equal(videos == 1, Active("VideoThankYou"));
    }

    [Fact]
    public void InGameVideoAddsTheGoldItShows()
    {
        Level(1);
        var shown = new System.Collections.Generic.HashSet<string>();
        // Gold is reset before each of 12 presses, so the gold after a press equals the amount
        // shown. Across the seeded draws both 25 and 50 appear, and nothing else.
        for (int i = 0; i < 12; i++)
        {
            PlayerPrefs.SetInt("Gold", 0);
            Commands.Press("Ads", "UnityTestAd.ShowUnityVideoIngame");
            Assert.Equal(Text("VideoThankYouGold"), PlayerPrefs.GetInt("Gold").ToString());
            shown.Add(Text("VideoThankYouGold"));
        }
        Assert.Equal(new[] { "25", "50" }, shown.OrderBy(x => x));
    }

    [Theory]
    [InlineData("finished", 10f, 1)]
    [InlineData("skipped", 0f, 0)]
    public void VideoGivesExtraTimeAndBallOnlyWhenFinished(string result, float timer, int balls)
    {
        Level(1);
        StartMatch();
        // Input is switched off before the video. It is back on between 0.4 s and 0.6 s after the
        // video.
        Script<MouseSwipe>("GameLogic").enabled = false;
        // The ad result is set before the press. A finished video sets the timer to 10 and the
        // balls to 1, and a skipped one leaves both at 0.
        Commands.Ad(result);
        Commands.Press("Ads", "UnityTestAd.ShowRewardVideoADS");
        Assert.Equal(timer, Logic.Timer);
        Assert.Equal(balls, Logic.Avaible_Balls_Int);
        Commands.Wait(0.4f);
        Assert.False(Script<MouseSwipe>("GameLogic").enabled);
        Commands.Wait(0.2f);
        Assert.True(Script<MouseSwipe>("GameLogic").enabled);
    }
}
