using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class MenuTests : GameTest
{
    static void Prefs(params (string key, int value)[] values) { foreach (var v in values) PlayerPrefs.SetInt(v.key, v.value); }

    [Fact]
    public void MenuShowsExperienceLevelGoldAndHighScores()
    {
        Prefs(("Experience", 1234567), ("Gold", 250), ("HighscoreTimeAttack", 11), ("HighscoreExpert", 14), ("HighscoreBarricade", 21), ("HighscoreWallChallenge", 24));
        Commands.Start("MainMenu");
        Assert.Equal("1.234.567", Text("ExpText"));
        Assert.Equal(PlayerPrefs.GetInt("MyLevel").ToString(), Text("LevelText"));
        Assert.True(PlayerPrefs.GetInt("MyLevel") > 1);
        Assert.Equal("250", Text("GoldText"));
        Assert.Equal(new[] { "11", "0", "0", "14" }, new[] { "TimeAttackHighScore", "TargetHighScore", "ArcadeHighScore", "ExpertHighScore" }.Select(Text));
        Assert.Equal(new[] { "21", "0", "0", "24" }, new[] { "BarricadeHighScore", "PolesHighScore", "CardBoardHighScore", "WallHighScore" }.Select(Text));
    }

    [Theory]
    [InlineData(4100, 1)]
    [InlineData(4101, 2)]
    public void LevelStartsWhenExperiencePassesItsSum(int experience, int level)
    {
        Prefs(("Experience", experience));
        Commands.Start("MainMenu");
        Assert.Equal(level, PlayerPrefs.GetInt("MyLevel"));
    }

    [Theory]
    [InlineData(999, "999")]
    [InlineData(12345, "12.345")]
    [InlineData(123456789, "123456789")]
    public void ExperienceDotsGoUpToEightDigits(int experience, string shown)
    {
        Prefs(("Experience", experience));
        Commands.Start("MainMenu");
        Assert.Equal(shown, Text("ExpText"));
    }

    [Fact]
    public void LocationSwipesWrapAndLockByExperience()
    {
        Commands.Start("MainMenu");
        Assert.True(Active("Location0"));
        Commands.Press("MenuLogic", "GameModeSelection.SwipeLeft");
        Assert.True(Active("Location9"));
        Assert.False(Active("Location0"));
        Assert.Equal(9, PlayerPrefs.GetInt("LocationDesign"));
        Assert.True(Active("LocationLocked"));
        Assert.Equal("Unlocked with 25.000 EXP", Text("UnlockedText"));
        Commands.Press("MenuLogic", "GameModeSelection.SwipeRight");
        Assert.True(Active("Location0"));
        Assert.False(Active("LocationLocked"));
    }

    [Theory]
    [InlineData(4, 14999, true, 1)]
    [InlineData(4, 15000, false, 1)]
    [InlineData(8, 24999, true, 0)]
    [InlineData(8, 25000, false, 0)]
    public void LocationUnlocksAtItsExperience(int location, int experience, bool locked, int weather)
    {
        Prefs(("LocationDesign", location), ("Experience", experience));
        Commands.Start("MainMenu");
        Assert.True(Active("Location" + location));
        Assert.Equal(locked, Active("LocationLocked"));
        Assert.Equal(weather, PlayerPrefs.GetInt("Weather"));
    }

    [Fact]
    public void GameModeOpensTheSelectionSceneOrRefuses()
    {
        Prefs(("LocationDesign", 5));
        Commands.Start("MainMenu");
        Commands.Press("MenuLogic", "LoadLevel.GameMode", "2");
        Assert.True(Active("TargetModePopup"));
        Assert.Equal("Click", Sound("MenuLogic"));
        Commands.Press("MenuLogic", "LoadLevel.GameMode", "1");
        Commands.Wait(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));

        Prefs(("LocationDesign", 0));
        Commands.Scene("MainMenu");
        Commands.Press("MenuLogic", "LoadLevel.GameMode", "3");
        Assert.Equal(3, PlayerPrefs.GetInt("GameMode"));
        Assert.Equal("MainMenu", PlayerPrefs.GetString("LastMenuScene"));
        Commands.Wait(0.1f);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
    }

    [Fact]
    public void BallShopSellsBallsNotYetOwned()
    {
        Prefs(("Gold", 2000));
        Commands.Start("MainMenu");
        Assert.Equal("Golden", Text("BallName"));
        Assert.Equal("1500", Text("BallPrice"));
        Assert.Equal("Speed: + 9 %", Text("BallSpeed"));
        Assert.False(Active("SpecialHeadline"));
        Commands.Press("BallShop", "BuyBallScript.BuyBall");
        Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("500", Text("GoldText"));
        Assert.Equal(1, PlayerPrefs.GetInt("SuperBall3"));
        Assert.Equal(3, PlayerPrefs.GetInt("YourCurrentBall"));
        Assert.Equal("Ice", Text("BallName"));
        Assert.True(Active("SpecialBorder0"));
        Assert.True(Active("SpecialHeadline"));
        Commands.Press("BallShop", "BuyBallScript.BuyBall");
        Assert.True(Active("NotEnoughGold"));
        Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
    }

    [Theory]
    [InlineData(59999, false)]
    [InlineData(60000, true)]
    public void BallShopSaysWhenEveryBallIsOwned(int experience, bool allOwned)
    {
        Prefs(("Experience", experience));
        Commands.Start("MainMenu");
        Assert.Equal(allOwned, Active("AllBallsOwned"));
        Assert.Equal(!allOwned, Active("ShopBallModel"));
        if (!allOwned) Assert.Equal("Thunder", Text("BallName"));
    }

    [Fact]
    public void ClothShopSellsUntilNoneIsLeft()
    {
        Prefs(("Gold", 1000), ("Cloth6Store", 1), ("Cloth7Store", 1));
        Commands.Start("MainMenu");
        Assert.Equal("Accuracy: 5%", Text("ClothAccuracy"));
        Assert.Equal("500", Text("ClothPrice"));
        Commands.Press("ClothShop", "BuyCloth.BuyClothFunc");
        Assert.Equal(1, PlayerPrefs.GetInt("Cloth5Store"));
        Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(5, PlayerPrefs.GetInt("Cloth"));
        Assert.Equal("800", Text("ClothPrice"));
        Commands.Press("ClothShop", "BuyCloth.BuyClothFunc");
        Assert.Equal(0, PlayerPrefs.GetInt("Cloth8Store"));
        Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
        Prefs(("Gold", 800));
        Commands.Press("ClothShop", "BuyCloth.BuyClothFunc");
        Assert.True(Active("NoMoreClothes"));
        Assert.False(Active("ClothModel"));
    }

    [Fact]
    public void ClothBoughtOutOfOrderIsWornAndSwipedInTheLooks()
    {
        Prefs(("Gold", 5000));
        Commands.Start("MainMenu");
        Commands.Press("ClothShop", "BuyCloth.SwipeRight");
        Commands.Press("ClothShop", "BuyCloth.SwipeRight");
        Commands.Press("ClothShop", "BuyCloth.BuyClothFunc");
        Assert.Equal(1, PlayerPrefs.GetInt("Cloth7Store"));
        Commands.Scene("MainMenu");
        Material cloth = Engine.FindAny("CustomPlayer").GetComponent<Renderer>().materials[1];
        Assert.Equal("Cloth/Cloth7", cloth.textures["_MainTex"].name);
        Commands.Press("ClothesCustom", "ClothesTattosCustom.ClothSwapLeft");
        Assert.Equal(4, PlayerPrefs.GetInt("Cloth"));
        Commands.Press("ClothesCustom", "ClothesTattosCustom.ClothSwapRight");
        Commands.Press("ClothesCustom", "ClothesTattosCustom.ClothSwapRight");
        Assert.Equal("Cloth/Cloth0", cloth.textures["_MainTex"].name);
    }

    [Fact]
    public void SpecialOffersGoRoundTheOpenOnes()
    {
        Prefs(("SpecialOffer0", 1));
        Commands.Start("MainMenu");
        Commands.Press("SpecialOffers", "SpecialOfferPopup.StartSpecial");
        Assert.True(Active("Offer1"));
        Commands.Press("SpecialOffers", "SpecialOfferPopup.SwapRight");
        Assert.True(Active("Offer2"));
        Assert.False(Active("Offer1"));
        Commands.Press("SpecialOffers", "SpecialOfferPopup.SwapRight");
        Assert.True(Active("Offer1"));
        Commands.Press("SpecialOffers", "SpecialOfferPopup.SwapLeft");
        Assert.True(Active("Offer2"));
        Prefs(("SpecialOffer1", 1));
        Commands.Press("SpecialOffers", "SpecialOfferPopup.ReShowIt");
        Assert.True(Active("Offer2"));
        Assert.False(Active("OfferLeft"));
    }

    [Fact]
    public void SpecialOffersHideWhenEveryOfferIsTaken()
    {
        Prefs(("SpecialOffer0", 1), ("SpecialOffer1", 1), ("SpecialOffer2", 1));
        Commands.Start("MainMenu");
        Assert.False(Active("SpecialOffers"));
    }

    static Material Skin { get { return Engine.FindAny("CustomPlayer").GetComponent<Renderer>().materials[0]; } }

    [Fact]
    public void LooksChangeSkinGlassesTattoosClothAndTurn()
    {
        Prefs(("Experience", 1000), ("Cloth7Store", 1));
        Commands.Start("MainMenu");
        Commands.Press("SkinCustom", "BodySkinCustom.SkinSwapLeft");
        Assert.Equal("Skins/Skin 9", Skin.textures["_DiffuseBase"].name);
        Commands.Press("SkinCustom", "BodySkinCustom.SkinSwapRight");
        Assert.Equal(0, PlayerPrefs.GetInt("Skins"));
        Commands.Press("ClothesCustom", "ClothesTattosCustom.TattosSwapLeft");
        Assert.Equal("Tattoos/Tattoo5", Skin.textures["_Overlay2"].name);
        Commands.Press("ClothesCustom", "ClothesTattosCustom.ClothSwapLeft");
        Assert.Equal(7, PlayerPrefs.GetInt("Cloth"));
        Assert.False(Active("Glasses"));
        Commands.Press("GlassesCustom", "GlassesCustom.SkinSwapRight");
        Assert.True(Active("Glasses"));
        Commands.Press("GlassesCustom", "GlassesCustom.SkinSwapRight");
        Commands.Press("GlassesCustom", "GlassesCustom.SkinSwapRight");
        Assert.False(Active("Glasses"));
        Assert.Equal(0, PlayerPrefs.GetInt("Glass"));
        Commands.Press("TurnPlayer", "TurnPlayerCustom.Rotation", "0.25");
        Assert.Equal(270f, Engine.FindAny("CustomPlayer").transform.eulerAngles.y, 2);
    }

    [Theory]
    [InlineData(7999, true, true)]
    [InlineData(8000, false, true)]
    [InlineData(30000, false, false)]
    public void LockMarksHideFromTheirExperience(int experience, bool secondHair, bool thirdHair)
    {
        Prefs(("Experience", experience));
        Commands.Start("MainMenu");
        Assert.False(Active("HairLock0"));
        Assert.Equal(secondHair, Active("HairLock1"));
        Assert.Equal(thirdHair, Active("HairLock2"));
        Assert.Equal(experience < 20000, Active("GlassesLock2"));
    }

    [Fact]
    public void OptionsToggleAndAreReadBackOnTheNextLoad()
    {
        Commands.Start("MainMenu");
        Assert.Equal("SOUND ON", Text("SoundText"));
        Commands.Press("Options", "OptionMenu.Sounds");
        Commands.Press("Options", "OptionMenu.Shadows");
        Commands.Press("Options", "OptionMenu.FPS");
        Assert.Equal("SOUND OFF", Text("SoundText"));
        Assert.Equal("SHADOW OFF", Text("ShadowText"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("LOW QUALITY", Text("QualityText"));
        Assert.Equal(1, QualitySettings.masterTextureLimit);
        Assert.Equal(1, PlayerPrefs.GetInt("QualitySettings"));
        Commands.Scene("MainMenu");
        Assert.Equal("SOUND OFF", Text("SoundText"));
        Assert.Equal("SHADOW OFF", Text("ShadowText"));
        Assert.Equal(0f, QualitySettings.shadowDistance);
        Assert.False(Active("PlayerShadow"));
        Assert.False(Script<AudioListener>("MainCamera").enabled);
    }

    [Fact]
    public void MusicIsKeptOnceAcrossScenesAndCanBeSwitchedOff()
    {
        PlayerPrefs.SetInt("MusicOn", 2);
        Commands.Start("MainMenu");
        Commands.Scene("SelectionScene");
        Commands.Scene("MainMenu");
        Assert.Single(Engine.Objects, o => o.name == "LoopSound(Clone)");
        Assert.False(Script<AudioSource>("Music").enabled);
        Commands.Press("PlayersOnline", "PlayerOnline.ExitThisScene");
        Assert.Equal("-1", Get("PlayersOnline", "PlayerOnline.ValueInt"));
    }

    [Fact]
    public void GoldVideoAddsTheRolledGoldOnlyWhenFinished()
    {
        Prefs(("Gold", 100));
        Commands.Start("MainMenu");
        Commands.Ad("skipped");
        Commands.Press("MenuLogic", "UnityTestAd.ShowRewardVideoADSGold");
        Assert.False(Active("RollBorder"));
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        UnityEngine.Random.InitState(3);
        Commands.Press("MenuLogic", "UnityTestAd.ShowRewardVideoADSGold");
        Assert.True(Active("RollBorder"));
        int rolled = int.Parse(Text("RolledGold"));
        Assert.Contains(rolled, new[] { 25, 50, 100, 200, 1000 });
        Assert.Equal(100 + rolled, PlayerPrefs.GetInt("Gold"));
        Assert.Equal((100 + rolled).ToString(), Text("GoldText"));
        Commands.Press("MenuLogic", "UnityTestAd.GetGoldFunc");
        Assert.False(Active("RollBorder"));
    }

    [Fact]
    public void GymOpensOnlyAfterAFinishedVideo()
    {
        Commands.Start("MainMenu");
        Commands.Ad("failed");
        Commands.Press("MenuLogic", "UnityTestAd.UnlockGym");
        Commands.Wait(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Commands.Press("MenuLogic", "UnityTestAd.UnlockGym");
        Commands.Wait(0.1f);
        Assert.Equal("Training", Application.loadedLevelName);
    }

    [Fact]
    public void TrainingLoadsAfterOneAndAHalfSecondsWithFlagsCleared()
    {
        Prefs(("TrainingSparring", 1));
        Commands.Start("MainMenu");
        Commands.Press("MenuLogic", "UnityTestAd.GoTrainFunc");
        Commands.Wait(1.4f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Commands.Wait(0.2f);
        Assert.Equal("Training", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("TrainingSparring"));
    }

    [Fact]
    public void BannerAndFullscreenVideosFollowTheSceneAndNoCommercial()
    {
        Commands.Start("MainMenu");
        Assert.Contains("banner: shown", Commands.Show());
        Commands.Press("MenuLogic", "UnityTestAd.ShowShortVideoADS");
        Assert.Contains("ad: video Finished", Engine.Output);
        Commands.Scene("SelectionScene");
        Assert.Contains("banner: hidden", Commands.Show());
        Commands.Scene("MainMenu");
        Commands.Press("Commercial", "CommercialOn.HideBanner");
        Assert.Contains("banner: hidden", Commands.Show());
        Engine.Output.Clear();
        Commands.Press("Commercial", "CommercialOn.ShowFullscreen");
        Assert.Contains("ad: video Finished", Engine.Output);
        Engine.Output.Clear();
        PlayerPrefs.SetInt("NoCommercial", 1);
        Commands.Press("Commercial", "CommercialOn.ShowFullscreen");
        Assert.Empty(Engine.Output);
    }

    [Fact]
    public void NoBannerIsMadeWithNoCommercial()
    {
        Prefs(("NoCommercial", 1));
        Commands.Start("MainMenu");
        Assert.Contains("banner: none", Commands.Show());
    }

    [Fact]
    public void HelpShowsOnePictureSetEveryThreeSecondsRoundAgain()
    {
        Commands.Start("MainMenu");
        Commands.Press("Help", "Tutorial.StartIt");
        Assert.True(Active("HelpPicture0") && Active("HelpText0") && Active("HelpCounter0"));
        Commands.Wait(3f);
        Assert.True(Active("HelpPicture1"));
        Assert.False(Active("HelpPicture0"));
        Commands.Wait(3f);
        Assert.True(Active("HelpPicture2"));
        Commands.Wait(3f);
        Assert.True(Active("HelpPicture0"));
        Assert.False(Active("HelpPicture2"));
    }

    [Fact]
    public void MiscButtonsShowFreezeAnimateResetAndExit()
    {
        Prefs(("Gold", 5), ("SuperBall4", 1));
        Commands.Start("MainMenu");
        Commands.Press("OpenShop", "ShowGameObject.Show");
        Assert.True(Active("BallShopPanel"));
        Assert.False(Active("ClothShopPanel"));
        Commands.Press("OpenShop", "ShowGameObject.TimeFreeze");
        Assert.Equal(0f, Time.timeScale);
        Commands.Press("OpenShop", "ShowGameObject.NoTimeFreeze");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Script<Animator>("SecondPaper").enabled);
        Commands.Wait(1f);
        Assert.True(Script<Animator>("SecondPaper").enabled);
        Commands.Press("ResetAll", "resetall.ResetAll");
        Assert.Equal(new[] { "Experience = 100000", "Gold = 40000", "NoCommercial = 1" }, Commands.Prefs());
        Commands.Press("Exit", "EXITgame.ExitGame");
        Assert.True(Engine.QuitRequested);
    }
}
