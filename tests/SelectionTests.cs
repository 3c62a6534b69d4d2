/*
 * Drives SelectionScene through Commands presses and waits, then checks PlayerPrefs, active
 * objects and texts. The tests cover browsing balls and whether each is owned, the power and
 * accuracy totals, and which level each button loads. They also cover the Back target and the
 * loading screen's timed arrows. Scene loads are delayed, so each test waits before checking
 * loadedLevelName.
 */
using Host;
using UnityEngine;
using Xunit;
using static Scene;

public class SelectionTests : GameTest
{
    [Fact]
    public void BallsBrowseAndOnlyOwnedOnesAreChosen()
    {
        PlayerPrefs.SetInt("YourCurrentBall", 1);
        Commands.Start("SelectionScene");
        // Ball 1 is owned at the start, and showing it writes "Street" to BallName.
        Assert.Equal("True", Get("BallSelection", "SelectionBall.HaveBoolTrue"));
        Assert.Equal("Street", PlayerPrefs.GetString("BallName"));
        // Two left swipes from ball 1 land on ball 6. Because it is not owned, HaveBoolTrue reads
        // False and YourCurrentBall is reset to 0.
        Commands.Press("BallSelection", "SelectionBall.SwipeLeft");
        Commands.Press("BallSelection", "SelectionBall.SwipeLeft");
        Assert.Equal("6", Get("BallSelection", "SelectionBall.YourBallInt"));
        Assert.Equal("False", Get("BallSelection", "SelectionBall.HaveBoolTrue"));
        Assert.Equal(0, PlayerPrefs.GetInt("YourCurrentBall"));
        // After SuperBall6 is granted, swiping away and back runs the ownership check again. This
        // time ball 6 is selected and sets its WindBreaker and DoubleGold flags and its texture.
        PlayerPrefs.SetInt("SuperBall6", 1);
        Commands.Press("BallSelection", "SelectionBall.SwipeRight");
        Commands.Press("BallSelection", "SelectionBall.SwipeLeft");
        Assert.Equal(6, PlayerPrefs.GetInt("YourCurrentBall"));
        Assert.Equal(1, PlayerPrefs.GetInt("WindBreaker"));
        Assert.Equal(1, PlayerPrefs.GetInt("DoubleGold"));
        Assert.Equal("Balls/Ball6", Script<SelectionBall>("BallSelection").ChangeBallMaterial.mainTexture.name);
    }

    [Theory]
    [InlineData(0, 3, 8, 9)]
    [InlineData(1, 0, 18, 18)]
    public void StatsAddPlayerExperienceAndBall(int player, int clothBoost, int power, int accuracy)
    {
        // CalcIt writes the same totals to the on-screen texts and to TotalPOWER and
        // TotalACCURACY. Player 0 with cloth boost 3 gives 8 and 9, while player 1 with no boost
        // gives 18 and 18.
        PlayerPrefs.SetInt("YourPlayer", player);
        PlayerPrefs.SetInt("ClothBoost", clothBoost);
        PlayerPrefs.SetInt("Experience", 59999);
        PlayerPrefs.SetInt("YourCurrentBall", 2);
        Commands.Start("SelectionScene");
        // The shown model is named Player plus the index plus one, so player 0 shows Player1.
        Assert.True(Active("Player" + (player + 1)));
        Commands.Press("Stats", "TotalStatsWindow.CalcIt");
        Assert.Equal("POWER: " + power + "%", Text("PowerText"));
        Assert.Equal("ACCURACY: " + accuracy + "%", Text("AccuracyText"));
        Assert.Equal(power, PlayerPrefs.GetInt("TotalPOWER"));
        Assert.Equal(accuracy, PlayerPrefs.GetInt("TotalACCURACY"));
    }

    [Fact]
    public void ExperienceCountsForStatsUpTo800000()
    {
        // With all other prefs at their defaults, experience of 900000 yields TotalPOWER 40.
        PlayerPrefs.SetInt("Experience", 900000);
        Commands.Start("SelectionScene");
        Commands.Press("Stats", "TotalStatsWindow.CalcIt");
        Assert.Equal(40, PlayerPrefs.GetInt("TotalPOWER"));
    }

    [Fact]
    public void PlayStartsTheMatchOnlyWithAnOwnedBallAndNoOverlay()
    {
        Commands.Start("SelectionScene");
        Engine.FindAny("SpecialPlayerOverlay").SetActive(true);
        // With the overlay active the press loads nothing, even after the delay a real load would
        // need.
        Commands.Press("SelectionLogic", "LoadLevel.LoadLevelCheckBall");
        Commands.Wait(0.1f);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
        Engine.FindAny("SpecialPlayerOverlay").SetActive(false);
        // A left swipe from the starting ball reaches one that is not owned, which also blocks the
        // load.
        Commands.Press("BallSelection", "SelectionBall.SwipeLeft");
        Commands.Press("SelectionLogic", "LoadLevel.LoadLevelCheckBall");
        Commands.Wait(0.1f);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
        Commands.Press("BallSelection", "SelectionBall.SwipeRight");
        Commands.Press("SelectionLogic", "LoadLevel.LoadLevelCheckBall");
        // A valid press shows LoadingScreen at once, but Level1 arrives only after the wait.
        Assert.True(Active("LoadingScreen"));
        Commands.Wait(0.1f);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void MultiPlayerSelectionLoadsLevel2InMode100()
    {
        Commands.Start("SelectionScene");
        Commands.Press("MultiPlayerSelectionLogic", "LoadLevel.LoadLevelCheckBall");
        Assert.Equal(100, PlayerPrefs.GetInt("GameMode"));
        Commands.Wait(0.1f);
        Assert.Equal("Level2", Application.loadedLevelName);
        Commands.Scene("SelectionScene");
        PlayerPrefs.SetInt("GameMode", 1);
        // LoadLevelFunc sets GameMode back to 100 even though it was 1 beforehand.
        Commands.Press("MultiPlayerLoader", "LoadMultiPlayerLevel.LoadLevelFunc", "Level2");
        Assert.Equal(100, PlayerPrefs.GetInt("GameMode"));
        Commands.Wait(0.1f);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("MainMenu", "MainMenu")]
    [InlineData("SelectionScene", "MainMenu")]
    [InlineData("Tutorial", "MainMenu")]
    [InlineData("Training", "Training")]
    public void BackGoesToTheLastMenuScene(string last, string loaded)
    {
        // Of these rows only Training is kept. The others, including SelectionScene itself, send
        // Back to MainMenu.
        PlayerPrefs.SetString("LastMenuScene", last);
        Commands.Start("SelectionScene");
        Commands.Press("Back", "BackMenuScene.LoadLevelFunc");
        Commands.Wait(0.1f);
        Assert.Equal(loaded, Application.loadedLevelName);
    }

    [Fact]
    public void LoadingScreenShowsYourBallAndLightsTheArrowsInTurn()
    {
        PlayerPrefs.SetInt("YourCurrentBall", 2);
        Commands.Start("SelectionScene");
        Engine.FindAny("LoadingScreen").SetActive(true);
        Commands.Wait(0.02f);
        Assert.Equal("Balls/Ball2", Script<LoadingScreenBall>("LoadingBall").ChangeBallMaterial.mainTexture.name);
        Commands.Wait(0.1f);
        Assert.True(Active("LoadingArrow0"));
        Assert.False(Active("LoadingArrow1"));
        // The arrows step about every 0.1 s. Arrow 6 and its play arrow are lit by about 0.72 s,
        // then both clear as the cycle returns to arrow 0, which is still lit one step later.
        Commands.Wait(0.6f);
        Assert.True(Active("LoadingArrow6") && Active("PlayArrow6"));
        Commands.Wait(0.1f);
        Assert.False(Active("LoadingArrow6") || Active("PlayArrow6"));
        Assert.True(Active("LoadingArrow0") && Active("PlayArrow0"));
        Commands.Wait(0.1f);
        Assert.True(Active("LoadingArrow0"));
    }
}
