/*
 * Drives Level1 through the Host commands and checks the scene effects. Wind and rain depend on
 * game mode and target stage, and the sky on mode, stage and the Weather pref. The tests also
 * cover snow and blizzard, the camera that follows the ball, how the keeper and net slow a shot,
 * fans, the options pause, debug keys and the trajectory line. Each test sets prefs through Level
 * before the scene starts, then reads objects by name through the Scene helpers. Waits are in
 * seconds, and several use the 3.1 s that gets past the start countdown.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using static Scene;

public class EffectTests : GameTest
{
    /// <summary>
    /// Prefs are written before Commands.Start so the scene can read them while loading. Random is
    /// seeded after the start, so the draws the test makes from here on repeat from run to run,
    /// whatever loading consumed.
    /// </summary>
    static void Level(int mode, params (string key, int value)[] prefs)
    {
        PlayerPrefs.SetInt("GameMode", mode);
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        Commands.Start("Level1");
        UnityEngine.Random.InitState(5);
    }

    /// <summary>
    /// Wind is expected only in mode 2 from stage 50. The rows check that mode 1 and stage 49 get
    /// none. Stage 55 draws strength in 0.1..0.45 and stage 80 in 0.2..0.8. With WindBreaker the
    /// bounds are 0.4 times the plain row's (0.04..0.18). StrongWindBreaker pins strength to 0.
    /// Directions are 0 or 1 below stage 70 and 2 or 3 from it.
    /// </summary>
    [Theory]
    [InlineData(1, 60, false, 0, 0f, 0f)]
    [InlineData(2, 49, false, 0, 0f, 0f)]
    [InlineData(2, 55, false, 0, 0.1f, 0.45f)]
    [InlineData(2, 80, false, 0, 0.2f, 0.8f)]
    [InlineData(2, 55, true, 0, 0.04f, 0.18f)]
    [InlineData(2, 55, false, 1, 0f, 0f)]
    public void WindBlowsFromStage50WithNewStrengthEachBall(int mode, int stage, bool breaker, int strongBreaker, float min, float max)
    {
        Level(mode, ("TargetScoreStage", stage), ("WindBreaker", breaker ? 1 : 0), ("StrongWindBreaker", strongBreaker));
        Assert.Equal(mode == 2 && stage >= 50, Active("Wind"));
        // Rows without wind stop after checking that the Wind object is inactive.
        if (!Active("Wind")) return;
        WindScript wind = Script<WindScript>("Wind");
        // Each press of ChangeDircetions draws again, so twenty draws test the range rather than
        // one value.
        for (int i = 0; i < 20; i++)
        {
            Commands.Press("Wind", "WindScript.ChangeDircetions");
            Assert.InRange(wind.Strength, min, max);
            Assert.Contains(wind.Directions, stage < 70 ? new[] { 0, 1 } : new[] { 2, 3 });
        }
    }

    [Fact]
    public void WindPushesTheBallInItsZone()
    {
        // NoStartBanner lets the match start on its own after the 3.1 s countdown, with no
        // StartGame press.
        Level(2, ("TargetScoreStage", 55), ("NoStartBanner", 1));
        Commands.Wait(3.1f);
        WindScript wind = Script<WindScript>("Wind");
        // Direction and strength are forced so the push is known. The swipe is vertical, so any
        // sideways speed of the ball comes from the wind.
        wind.Directions = 1;
        wind.Strength = 0.4f;
        Commands.Swipe(540, 300, 540, 1500);
        Commands.Wait(0.6f);
        Assert.True(System.Math.Abs(Script<Rigidbody>("Ball").velocity.x) > 0.05f);
        Commands.Wait(3f);
        // About 3.6 s after the kick the strength is no longer 0.4, which shows that a new value
        // is drawn for the next ball.
        Assert.NotEqual(0.4f, wind.Strength);
    }

    /// <summary>
    /// Expected sky per row. Mode 2 at stage 55 with Weather 0 is night, and at stage 70 with
    /// Weather 1 it is day. Mode 1 with Weather 1 is night. Mode 100 with Weather 1 is day, and
    /// mode 3 with Weather 0 is day. So the same Weather value gives different skies depending on
    /// mode and stage.
    /// </summary>
    [Theory]
    [InlineData(2, 55, 0, false, true)]
    [InlineData(2, 70, 1, true, false)]
    [InlineData(1, 0, 1, false, true)]
    [InlineData(100, 55, 1, true, false)]
    [InlineData(3, 0, 0, true, false)]
    public void WeatherPicksDayOrNightByModeAndStage(int mode, int stage, int weather, bool day, bool night)
    {
        Level(mode, ("TargetScoreStage", stage), ("Weather", weather));
        // A short wait lets the startup code choose the sky before it is read.
        Commands.Wait(0.02f);
        Assert.Equal(day, Active("DaySky0"));
        Assert.Equal(night, Active("NightSky0"));
        Assert.Equal(mode == 2 && stage >= 50 && stage < 70, Active("Rain"));
        // At night the red channel of Player1's second material is that of Color.gray; by day it
        // stays 1.
        Assert.Equal(night ? Color.gray.r : 1f, Find("Player1").GetComponent<Renderer>().materials[1].color.r);
    }

    [Fact]
    public void OtherModesAtNightRunTheBlizzardAndWinterStagesTheSnow()
    {
        // Mode 1 with Weather 1 is a night row above. After 3.7 s the lightning must be both
        // active and playing, with its light in the blizzard state.
        Level(1, ("Weather", 1));
        Commands.Wait(3.7f);
        Assert.True(Active("LightningBolt0") && Script<ParticleSystem>("LightningBolt0").isPlaying);
        Assert.Equal("LightinBlizzard", Script<Animator>("BoltLight0").state);
        // A second Level call restarts the scene, this time at winter stage 75, where the keeper's
        // first material must carry the winter skin texture.
        Level(2, ("TargetScoreStage", 75));
        Assert.True(Active("SnowSky"));
        Assert.Equal("Skins/Skin Neuer Winter", Find("GoalKeeper").GetComponent<Renderer>().materials[0].mainTexture.name);
    }

    [Fact]
    public void CameraFollowsTheBallAndResetsWithTheNextBall()
    {
        Level(1);
        Commands.Press("StartScene", "StartScene.StartGame");
        Commands.Wait(3.1f);
        Transform cam = Find("IngameCam").transform;
        Vector3 start = cam.position;
        Commands.Swipe(540, 300, 540, 1500);
        Commands.Wait(0.5f);
        // Half a second after the kick the camera follows. A dot product above 0.999 keeps its
        // forward axis within about 2.6 degrees (acos 0.999) of the ball.
        Assert.True(Script<ReplayCams>("IngameCam").FollowBool);
        Vector3 toBall = (Find("Ball").transform.position - cam.position).normalized;
        Assert.True(Vector3.Dot(cam.forward, toBall) > 0.999f);
        // At 3.2 s after the kick the next ball is up, following has stopped and the camera is
        // back exactly at its start position.
        Commands.Wait(2.7f);
        Assert.False(Script<ReplayCams>("IngameCam").FollowBool);
        Assert.True(cam.position == start);
    }

    [Fact]
    public void KeeperHandsAndTheNetSlowTheBall()
    {
        Level(1);
        Commands.Press("StartScene", "StartScene.StartGame");
        Commands.Wait(3.1f);
        // Keeper level 10 is high enough for a straight shot to be saved.
        Script<GoalKeeperLevelUp>("GameLogic").LevelGoalKeeperUp2(10);
        Commands.Swipe(540, 300, 540, 1500);
        // Polls for up to 100 × 0.02 = 2 s until the keeper plays a sound, then expects the save
        // sound. The ball's z speed must be slower than -14, against -17 right after the same kick
        // in MatchTests.
        for (int i = 0; i < 100 && Sound("GoalKeeper") == null; i++) Commands.Wait(0.02f);
        Assert.Equal("Save", Sound("GoalKeeper"));
        Assert.True(Script<Rigidbody>("Ball").velocity.z > -14f);
        // Once the ball has travelled to z -11 or beyond (or after 2 s), the net must have almost
        // stopped it, with z speed above -1.
        for (int i = 0; i < 100 && Find("Ball").transform.position.z > -11f; i++) Commands.Wait(0.02f);
        Assert.True(Script<Rigidbody>("Ball").velocity.z > -1f);
    }

    [Fact]
    public void FansCheerAtTheEndAndBoo()
    {
        Level(1);
        Commands.Press("StartScene", "StartScene.StartGame");
        Commands.Wait(3.1f);
        // Fans are hidden during play.
        Assert.False(Active("Fan0"));
        // A negative timer ends the match. Within 0.2 s the fans play one of three end animations
        // and their start flag is cleared.
        Script<StartScript>("GameLogic").Timer = -1;
        Commands.Wait(0.2f);
        Assert.Contains(Script<Animator>("Fan0").state, new[] { "Cheer", "Clap", "Boo" });
        Assert.False(Script<FansRandomAnim>("Fan0").StartBool);
        Commands.Press("Fans", "FanSoundGO.BooSoundFunc");
        Assert.Equal("Boo", Sound("Fans"));
    }

    [Fact]
    public void OptionsPauseAndResumeTheMatch()
    {
        Level(1);
        Commands.Press("GameLogic", "OptionMenu.StartOption");
        // StartOption must freeze time and disable both input scripts. EndOption must restore time
        // scale 1 and enable them again.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Script<MouseSwipe>("GameLogic").enabled || Script<ShootScript>("GameLogic").enabled);
        Commands.Press("GameLogic", "OptionMenu.EndOption");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Script<MouseSwipe>("GameLogic").enabled && Script<ShootScript>("GameLogic").enabled);
    }

    [Fact]
    public void KeysAndLoopsOfTheSceneEffects()
    {
        Level(1);
        // Expected orthographic size is 5 × (10/16) / (1080/1920) = 5 × 0.625 / 0.5625 ≈ 5.556,
        // checked to 3 decimals.
        Assert.Equal(5f * (10f / 16f) / (1080f / 1920f), Script<Camera>("MainCamera").orthographicSize, 3);
        // Twenty trajectory spheres are cloned at load and rest at the origin until used.
        Assert.Equal(20, Engine.Objects.Count(o => o.name == "TrajectorySphere(Clone)"));
        Assert.True(Find("TrajectorySphere(Clone)").transform.position == Vector3.zero);
        // Key 1 toggles the close-up: border on, camera perspective and the trajectory ball
        // launched at 10 on z. A second press hides the border again.
        Commands.Key("1");
        Assert.True(Active("CloseUpBorder"));
        Assert.False(Script<Camera>("MainCamera").orthographic);
        Assert.Equal(10f, Script<Rigidbody>("TrajectoryBall").velocity.z, 3);
        Commands.Key("1");
        Assert.False(Active("CloseUpBorder"));
        // Key 2 starts the ball trick and the player's first animation state.
        Commands.Key("2");
        Assert.Equal("Trick", Script<Animator>("VisualBall").state);
        Assert.Equal("mixamo.com 0", Script<Animator>("Player1").state);
        // The jump targets alternate. JumpTarget0 alone is active at 0.4 s, and JumpTarget1 alone
        // at 0.82 s.
        Commands.Wait(0.4f);
        Assert.True(Active("JumpTarget0") && !Active("JumpTarget1"));
        Commands.Wait(0.42f);
        Assert.True(Active("JumpTarget1") && !Active("JumpTarget0"));
        Transform look = Find("KeeperLook").transform;
        Vector3 toBall = Find("Ball").transform.position - look.position;
        // KeeperLook's yaw must match that of a look rotation toward the ball, rounded to one
        // decimal.
        Assert.Equal(Quaternion.LookRotation(toBall).eulerAngles.y, look.eulerAngles.y, 1);
        // Blizzard is switched on by hand. After 0.2 s its UI material must show a texture from
        // the Blizzard folder.
        Find("Blizzard").SetActive(true);
        Commands.Wait(0.2f);
        Assert.StartsWith("Blizzard/Blizzard", Script<BlizzardScript>("Blizzard").UiMaterial.mainTexture.name);
        Commands.Press("Blizzard", "BlizzardScript.PlayLightingBoltSound");
        Assert.Equal("LightningBolt", Sound("Blizzard"));
    }

    [Fact]
    public void TrajectoryLineEndsAtTheImpactWhenAsked()
    {
        Level(1);
        trajectoryCalculator line = Script<trajectoryCalculator>("TrajectoryLine");
        // Without endAtImpactPoint the line has all 200 points, starting at (0, 1, 0).
        Commands.Press("TrajectoryLine", "trajectoryCalculator.calculateTrajectory");
        Assert.Equal(200, line.lineRendererToDrawTrajectory.positions.Count);
        Assert.Equal(new Vector3(0, 1, 0), line.lineRendererToDrawTrajectory.positions[0]);
        // With endAtImpactPoint the line is cut to 50..199 points, and the last point must not be
        // below -0.1 in y.
        line.endAtImpactPoint = true;
        Commands.Press("TrajectoryLine", "trajectoryCalculator.calculateTrajectory");
        int count = line.lineRendererToDrawTrajectory.positions.Count;
        Assert.InRange(count, 50, 199);
        Assert.True(line.lineRendererToDrawTrajectory.positions[count - 1].y > -0.1f);
        // A 1 × 0.2 × 0.2 box is added at (0, 1.5, -5). The point count must stay the same, so
        // this collider does not shorten the line.
        Build.Make("BoardUnderTheArc", new Vector3(0, 1.5f, -5)).Add<BoxCollider>().size = new Vector3(1, 0.2f, 0.2f);
        Commands.Press("TrajectoryLine", "trajectoryCalculator.calculateTrajectory");
        Assert.Equal(count, line.lineRendererToDrawTrajectory.positions.Count);
    }
}
