/*
 * Covers the start sequence from Splash: the intro movie, the delayed switch to Tutorial or
 * MainMenu depending on TutorialDone, the offline check, typed console commands, and the prefs
 * SuperBall.CreateBall writes.
 */
using System;
using Host;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartPlaysTheIntroAndOpensTheTutorialFirst()
    {
        Commands.Start("Splash");
        Assert.Contains("movie: Intro.mov", Engine.Output);
        // The switch is delayed: the scene is still Splash at 0.2 s and Tutorial by 0.3 s.
        Commands.Wait(0.2f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Commands.Wait(0.1f);
        Assert.Equal("Tutorial", Application.loadedLevelName);
    }

    [Fact]
    public void StartOpensTheMainMenuOnceTheTutorialIsDone()
    {
        // With TutorialDone set, the same delay leads to MainMenu instead.
        PlayerPrefs.SetInt("TutorialDone", 1);
        Commands.Start("Splash");
        Commands.Wait(0.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void OfflineCheckShowsTheNoInternetObjectAndRetryWaits()
    {
        Environment.SetEnvironmentVariable("UNITY_INTERNET", "none");
        Commands.Start("Splash");
        Commands.Press("SplashScreen", "PlayMovie.TestInternetConnection");
        Assert.True(Find("NoInternet").activeSelf);
        // Clearing the output first means the check below sees only what the retry printed.
        Engine.Output.Clear();
        Commands.Press("SplashScreen", "PlayMovie.TestInternetConnectionRetry");
        Assert.DoesNotContain("movie: Intro.mov", Engine.Output);
    }

    [Fact]
    public void TypedCommandsLoadScenesAndQuit()
    {
        Commands.Start("Splash");
        Commands.Run("scene Training");
        Assert.Equal("Training", Application.loadedLevelName);
        Assert.False(Commands.Run("quit"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void CreateBallWritesItsMultiplierTimeAndWindFlags()
    {
        SuperBall ball = new GameObject("SuperBall4").AddComponent<SuperBall>();
        ball.MultiplierBool = true;
        ball.WindBreaker = true;
        ball.CreateBall();
        // Each flag is written as 1 or 0 on every call, so turning MultiplierBool off clears
        // BallMultiplier on the next CreateBall.
        Assert.Equal(1, PlayerPrefs.GetInt("BallMultiplier"));
        Assert.Equal(0, PlayerPrefs.GetInt("BallExtraTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("WindBreaker"));
        ball.TimeBallBool = true;
        ball.MultiplierBool = false;
        ball.CreateBall();
        Assert.Equal(0, PlayerPrefs.GetInt("BallMultiplier"));
        Assert.Equal(1, PlayerPrefs.GetInt("BallExtraTime"));
    }
}
