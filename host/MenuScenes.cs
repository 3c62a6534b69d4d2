/*
 * Builds the main menu and the ball and player selection scene in code by creating GameObjects,
 * adding components and wiring their fields to one another. Small helpers make the pieces both
 * scenes use: the ball catalogue, image groups, animated characters, the music loop, the camera
 * and the banner-ad holder. MainMenu and SelectionScene call these helpers first and then wire
 * their own UI. As a result, several components hold references to the same object, such as the
 * one gold text or the one loading screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Seven names give seven balls, SuperBall0 to SuperBall6, and every per-ball value below
        /// is derived from the index into this array. Adding a name adds a ball whose price, stats
        /// and flags follow the same formulas.
        /// </summary>
        static readonly string[] BallNames = { "Classic", "Street", "Match", "Golden", "Ice", "Storm", "Thunder" };

        /// <summary>The balls every scene lists: SuperBall0-2 free, then balls for Experience or gold; SpecialBallInt 10 is a plain ball.</summary>
        static List<GameObject> Balls()
        {
            // The holder has no parent and is made with the active flag false, and each ball is
            // parented under it.
            GameObject holder = Build.Make("Balls", null, false);
            var balls = new List<GameObject>();
            for (int i = 0; i < BallNames.Length; i++)
            {
                SuperBall ball = Build.Make("SuperBall" + i, holder).Add<SuperBall>();
                ball.BallName = BallNames[i];
                ball.TextureName = "Ball" + i;
                // From index 3 up, a ball costs 500 gold per index and needs 10000 Experience per
                // index. So ball 3 costs 1500 and needs 30000, and ball 6 costs 3000 and needs
                // 60000.
                ball.Price = i < 3 ? 0 : 500 * i;
                ball.Experience = i < 3 ? 0 : 10000 * i;
                // Both stats grow linearly with the index: ball 0 has 0 and 0, and ball 4 has
                // Prezission 8 and Speed 12.
                ball.Prezission = 2 * i;
                ball.Speed = 3 * i;
                // Balls 0 to 3 get 10, and balls 4, 5 and 6 get 0, 1 and 2. This is the same order
                // as the Multiplier, TimeBall and WindBreaker sprites the shop receives in
                // Ball_Images and as the three flags that follow.
                ball.SpecialBallInt = i < 4 ? 10 : i - 4;
                ball.MultiplierBool = i == 4;
                ball.TimeBallBool = i == 5;
                ball.WindBreaker = i == 6;
                // Ball 3 is the only one with bonus points and no special index, and ball 6
                // carries two flags, WindBreaker and DoubleGold.
                ball.BonusPointsBall = i == 3;
                ball.DoubleGold = i == 6;
                balls.Add(ball.gameObject);
            }
            return balls;
        }

        /// <summary>
        /// Returns count images named prefix0 to prefix(count-1), each showing the sprite of its
        /// own name. Unlike Picture, they default to inactive, and a count of 0 gives an empty
        /// array.
        /// </summary>
        static GameObject[] Many(string prefix, int count, GameObject parent, bool active = false)
        {
            return Enumerable.Range(0, count).Select(i => Picture(prefix + i, parent, active)).ToArray();
        }

        /// <summary>A UI image showing the sprite of its own name.</summary>
        static GameObject Picture(string name, GameObject parent, bool active = true)
        {
            Image image = Build.Image(name, parent, active);
            image.sprite = Build.Sprite(name);
            return image.gameObject;
        }

        /// <summary>
        /// Creates an object with an Animator and Skin and Cloth meshes. The default is active, but
        /// SelectionScene and Level2 pass false for the characters they list.
        /// </summary>
        static GameObject Character(string name, GameObject parent, bool active = true)
        {
            GameObject go = Build.Make(name, parent, active);
            go.Add<Animator>();
            go.Mesh("Skin", "Cloth");
            return go;
        }

        /// <summary>
        /// The LoopSound object is passed through Engine.Prefab, and what that returns is stored as
        /// InstantiateGO; loopScene goes to MusicLoopSceneBool.
        /// </summary>
        static void MusicLoop(bool loopScene)
        {
            GameObject loop = Engine.Prefab(Build.Make("LoopSound"));
            loop.Sound();
            MusicBetweenScenes music = Build.Make("MusicLoop").Add<MusicBetweenScenes>();
            music.MusicLoopSceneBool = loopScene;
            music.InstantiateGO = loop;
        }

        static GameObject MainCamera()
        {
            // Placed 1.5 up and 8 back from the origin. The MainCamera tag is what lets
            // Camera.main find it.
            GameObject cam = Build.Make("MainCamera", new Vector3(0, 1.5f, -8));
            cam.tag = "MainCamera";
            cam.Add<Camera>();
            cam.Add<AudioListener>();
            cam.Add<Sounds_OFF_ON>();
            cam.Add<Animator>();
            return cam;
        }

        /// <summary>
        /// The banner is created first so that the returned CommercialOn can hold it. The on flag
        /// is true in the main menu and false in the selection scene.
        /// </summary>
        static CommercialOn Commercial(bool on)
        {
            GameObject banner = Build.Make("BannerAds");
            banner.Add<MyBannerAds>().AdUnitId = "banner";
            CommercialOn com = Build.Make("Commercial").Add<CommercialOn>();
            com.ComOn = on;
            com.MyBannerCom = banner;
            return com;
        }

        /// <summary>
        /// Order matters where a later step reads an earlier object. The gold text must exist
        /// before the ad roller and both shops store it, and the ball list must exist before the
        /// shop takes it.
        /// </summary>
        public static void MainMenu()
        {
            GameObject canvas = Build.Make("Canvas");
            canvas.Add<Canvas>();
            MainCamera();
            MusicLoop(true);
            Build.Make("Music").Sound().gameObject.Add<MusicOFFCheck>();
            Commercial(true);
            List<GameObject> balls = Balls();

            Build.Text("ExpText", "", canvas).gameObject.Add<GlobalExpScript>();
            Build.Text("LevelText", "", canvas).gameObject.Add<Level_Function>();
            // Kept in a variable because the ad roller, the ball shop and the cloth shop all point
            // at this one text object.
            GameObject gold = Build.Text("GoldText", "", canvas).gameObject;
            gold.Add<GlobalGoldScript>();

            UIHighScore scores = Build.Make("HighScores", canvas).Add<UIHighScore>();
            scores.TimeAttackHighScoreText = Build.Text("TimeAttackHighScore", "", scores.gameObject);
            scores.TargetScoreHighScoreText = Build.Text("TargetHighScore", "", scores.gameObject);
            scores.ArcadeModeHighScoreText = Build.Text("ArcadeHighScore", "", scores.gameObject);
            scores.ExpertMode_HighScoreText = Build.Text("ExpertHighScore", "", scores.gameObject);
            // A second UIHighScore with ChallangeScene set reuses the four mode fields for the
            // challenge boards. The time-attack slot shows Barricade, target shows Poles, arcade
            // shows CardBoard and expert shows Wall.
            UIHighScore challenges = Build.Make("ChallengeHighScores", canvas).Add<UIHighScore>();
            challenges.ChallangeScene = true;
            challenges.TimeAttackHighScoreText = Build.Text("BarricadeHighScore", "", challenges.gameObject);
            challenges.TargetScoreHighScoreText = Build.Text("PolesHighScore", "", challenges.gameObject);
            challenges.ArcadeModeHighScoreText = Build.Text("CardBoardHighScore", "", challenges.gameObject);
            challenges.ExpertMode_HighScoreText = Build.Text("WallHighScore", "", challenges.gameObject);

            // Both start with the active flag false and are shared. LoadLevel and LoadMenuScene
            // get the same loading object, and GameModeSelection and LoadLevel get the same lock
            // overlay.
            GameObject loading = Build.Make("LoadingScreen", canvas, false);
            GameObject locked = Build.Make("LocationLocked", canvas, false);
            GameObject menu = Build.Make("MenuLogic", canvas);
            menu.Single("Click");
            GameModeSelection locations = menu.Add<GameModeSelection>();
            // Ten location images, Location0 to Location9, are made active, unlike Many's default.
            locations.Locations = Many("Location", 10, canvas, true);
            locations.LocationUnlockGO = locked;
            locations.UnlockedText = Build.Text("UnlockedText", "", locked);
            LoadLevel load = menu.Add<LoadLevel>();
            load.LoadingScreen = loading;
            load.LoadingCircle = Build.Make("LoadingCircle", loading);
            load.LockedGO = locked;
            load.PopUpGO = Build.Make("TargetModePopup", canvas, false);
            load.PleaseConnectGO = Build.Make("PleaseConnect", canvas, false);
            load.SpecialPayerGO = Build.Make("SpecialPlayerOverlay", canvas, false);
            menu.Add<LoadMenuScene>().LoadingScreen = loading;
            UnityTestAd ads = menu.Add<UnityTestAd>();
            ads.RollBorderGO = Build.Make("RollBorder", canvas, false);
            ads.Gold_Text = Build.Text("RolledGold", "", ads.RollBorderGO);
            ads.Gold_Text.gameObject.Add<Animator>();
            ads.GlobalGoldText = gold;
            ads.VideoCommercialsThankYouBorder = Build.Make("VideoThankYou", canvas, false);
            ads.VideoCommercialThankYouGoldText = Build.Text("VideoThankYouGold", "", ads.VideoCommercialsThankYouBorder);

            GameObject shopPanel = Build.Make("BallShopPanel", canvas);
            BuyBallScript shop = Build.Make("BallShop", shopPanel).Add<BuyBallScript>();
            shop.gameObject.Single("Buy");
            shop.ChangeBallMaterial = new Material("ShopBall");
            shop.Gold_Price_Text = Build.Text("BallPrice", "", shopPanel);
            shop.Ball_Name_Text = Build.Text("BallName", "", shopPanel);
            shop.Ball_Accuracy_Text = Build.Text("BallAccuracy", "", shopPanel);
            shop.Ball_Power_Text = Build.Text("BallSpeed", "", shopPanel);
            shop.Special_Ball_Text = Build.Text("SpecialBallText", "SPECIAL", shopPanel);
            shop.Ball_Images = new[] { Build.Sprite("Multiplier"), Build.Sprite("TimeBall"), Build.Sprite("WindBreaker") };
            shop.SpecialImage_Headline = Build.Image("SpecialHeadline", shopPanel);
            shop.YOU_GOT_ALL_BALLS = Build.Text("AllBallsOwned", "YOU GOT ALL BALLS", shopPanel, false);
            shop.AllAvaibleBalls = balls;
            shop.GeneralBallGO = Build.Make("ShopBallModel", shopPanel);
            shop.Gold_GO = Build.Make("BallGoldIcon", shopPanel);
            shop.Global_Gold_GO = gold;
            shop.NotEnoughGold_GO = Build.Make("NotEnoughGold", canvas, false);
            // Three borders, as many as the special sprites in Ball_Images.
            shop.SpecialBorders = Many("SpecialBorder", 3, shopPanel).ToList();

            GameObject clothPanel = Build.Make("ClothShopPanel", canvas);
            BuyCloth cloths = Build.Make("ClothShop", clothPanel).Add<BuyCloth>();
            cloths.gameObject.Single("Buy");
            cloths.ChangeBallMaterial = new Material("ShopCloth");
            cloths.Gold_Price_Text = Build.Text("ClothPrice", "", clothPanel);
            cloths.NoMoreClothesGO = Build.Make("NoMoreClothes", clothPanel, false);
            cloths.CLothGO = Build.Make("ClothModel", clothPanel);
            cloths.TextGO = Build.Make("ClothTexts", clothPanel);
            cloths.AccuarcyText = Build.Text("ClothAccuracy", "", clothPanel);
            cloths.Global_Gold_GO = gold;
            GameObject clothHolder = Build.Make("Cloths", null, false);
            // The loop makes Cloth5 to Cloth8, priced 500, 600, 700 and 800 gold with accuracy 5
            // to 8. Because the index starts at 5, changing the range changes both the names and
            // the values.
            for (int i = 5; i < 9; i++)
            {
                ClothScript cloth = Build.Make("Cloth" + i, clothHolder).Add<ClothScript>();
                cloth.ClothName = "Cloth" + i;
                cloth.Price = 100 * i;
                cloth.Accuracy = i;
                // AllAvaibleCloth is added to, not assigned, so the list must already exist on the
                // new BuyCloth.
                cloths.AllAvaibleCloth.Add(cloth.gameObject);
            }

            SpecialOfferPopup offers = Build.Make("SpecialOffers", canvas).Add<SpecialOfferPopup>();
            offers.BorderGameObject = Build.Make("SpecialOfferBorder", canvas);
            offers.BtnLeftGO = Build.Make("OfferLeft", offers.gameObject);
            offers.BtnRightGO = Build.Make("OfferRight", offers.gameObject);
            offers.ALlSpecialOfferGOBorder = Build.Make("AllOffers", offers.gameObject, false);
            // The three offer borders pair by position with the three key names on the next line.
            offers.SpecialOfferBorders = Many("Offer", 3, offers.ALlSpecialOfferGOBorder).ToList();
            offers.SpecialOffersObscuredPrefs = new List<string> { "SpecialOffer0", "SpecialOffer1", "SpecialOffer2" };

            // One player model with no parent is shared by the skin, clothes, turn and options
            // scripts. The glasses and the shadow are made as its children.
            GameObject player = Character("CustomPlayer", null);
            BodySkinCustom skins = Build.Make("SkinCustom", canvas).Add<BodySkinCustom>();
            skins.PlayerMesh = player;
            skins.PlayerGO = player;
            GameObject glasses = Build.Make("Glasses", player);
            glasses.Mesh("Glasses");
            GlassesCustom glassPicker = Build.Make("GlassesCustom", canvas).Add<GlassesCustom>();
            glassPicker.GlasseMesh = glasses;
            glassPicker.GlassesGO = glasses;
            // Four glasses have four EXP thresholds, with the first free at 0. The lock overlays
            // made further down cover only the three paid ones, using the same 1000, 5000 and
            // 20000.
            glassPicker.AllGlasses = new List<string> { "Glasses1", "Glasses2", "Glasses3", "Glasses4" };
            glassPicker.neededEXP = new List<int> { 0, 1000, 5000, 20000 };
            ClothesTattosCustom clothPicker = Build.Make("ClothesCustom", canvas).Add<ClothesTattosCustom>();
            clothPicker.PlayerMesh = player;
            clothPicker.ShortText = Build.Text("ShortText", "", canvas);
            UnlockHairs hairs = Build.Make("HairLocks", canvas).Add<UnlockHairs>();
            hairs.AllHairsLocked = Many("HairLock", 3, canvas, true).ToList();
            // Three hair locks, each paired with the threshold in the same position.
            hairs.neededEXP = new List<int> { 2000, 8000, 30000 };
            UnlockGlasses glassLocks = Build.Make("GlassesLocks", canvas).Add<UnlockGlasses>();
            glassLocks.AllGlassesUnlocked = Many("GlassesLock", 3, canvas, true).ToList();
            glassLocks.neededEXP = new List<int> { 1000, 5000, 20000 };
            TurnPlayerCustom turn = Build.Make("TurnPlayer", canvas).Add<TurnPlayerCustom>();
            turn.PlayerGO = player;
            // PlayerPos has no parent, so it sits at the scene root rather than under the canvas.
            turn.PlayerPos = Build.Make("PlayerPos");

            OptionMenu options = Build.Make("Options", canvas).Add<OptionMenu>();
            options.FPS_Text = Build.Text("QualityText", "HIGH QUALITY", options.gameObject);
            options.Shadow_Text = Build.Text("ShadowText", "", options.gameObject);
            options.Sound_Text = Build.Text("SoundText", "", options.gameObject);
            // The only shadow listed is the one under the player model.
            options.ShadowGameObjects = new[] { Build.Make("PlayerShadow", player) };

            PlayerOnline online = Build.Make("PlayersOnline", canvas).Add<PlayerOnline>();
            online.PlayersOnlineText = Build.Text("PlayersOnlineText", "", online.gameObject);

            Tutorial help = Build.Make("Help", canvas).Add<Tutorial>();
            // Four parallel groups of three inactive objects for the help pages.
            help.Pictures = Many("HelpPicture", 3, help.gameObject);
            help.Texts = Many("HelpText", 3, help.gameObject);
            help.AnimationGO = Many("HelpAnimation", 3, help.gameObject);
            help.CounterText = Many("HelpCounter", 3, help.gameObject);

            ShowGameObject openShop = Build.Make("OpenShop", canvas).Add<ShowGameObject>();
            // Opening the shop shows the ball panel and hides the cloth panel.
            openShop.ShowGameObjectGO = new[] { shopPanel };
            openShop.HideGameObjectsGO = new[] { clothPanel };

            GameObject paper = Build.Make("Paper", canvas);
            Animator paperAnimation = paper.Add<Animator>();
            // The event is added one second into PaperIn before Play starts that clip, so the
            // first run already calls AcitvateSecondObject.
            paperAnimation.AddEvent("PaperIn", 1f, "AcitvateSecondObject");
            paper.Add<PaperAnimation>().SecondGO = Build.Make("SecondPaper", canvas);
            // This reads the PaperAnimation added on the previous line to reach SecondGO, so it
            // must come after that line. The second paper's Animator starts disabled.
            paper.GetComponent<PaperAnimation>().SecondGO.Add<Animator>().enabled = false;
            paperAnimation.Play("PaperIn");

            AndroidID progress = Build.Make("Progress").Add<AndroidID>();
            // The server address comes from the BSS_URL environment variable; if it is unset, a
            // local loopback default on port 5080 is used.
            progress.ServerAddress = System.Environment.GetEnvironmentVariable("BSS_URL") ?? "http://127.0.0.1:5080";
            progress.FullVersionGO = Picture("FullVersion", canvas, false);
            // Thirteen key names. SuperBall3 to SuperBall6 are exactly the four balls that have a
            // price above 0.
            progress.PlayerPrefStrings = new List<string> { "Gold", "Experience", "TutorialDone", "HighscoreTimeAttack", "HighscoreTargetMode",
                "TargetScoreStage", "SuperBall3", "SuperBall4", "SuperBall5", "SuperBall6", "Cloth19Store", "NoCommercial", "MultiPlayerWins" };
            Image avatar = Build.Image("Avatar", canvas);
            // The avatar image is given to its own UrlScript as G_Play_Image.
            avatar.gameObject.Add<UrlScript>().G_Play_Image = avatar;

            Build.Make("ResetAll", canvas).Add<resetall>();
            Build.Make("Exit", canvas).Add<EXITgame>();
        }

        /// <summary>
        /// Builds the ball and player selection scene with ads off. The list from Balls is shared
        /// by the ball picker and the loading-screen ball.
        /// </summary>
        static void SelectionScene()
        {
            GameObject canvas = Build.Make("Canvas");
            Canvas canvasComponent = canvas.Add<Canvas>();
            MainCamera();
            MusicLoop(true);
            Commercial(false);
            List<GameObject> balls = Balls();

            SelectionBall selection = Build.Make("BallSelection", canvas).Add<SelectionBall>();
            selection.ChangeBallMaterial = new Material("SelectedBall");
            selection.AllAvaibleBalls = balls;

            Your_Player_Ingame players = Build.Make("PlayerSelection").Add<Your_Player_Ingame>();
            // Two inactive characters; only the second one gets SpecialPlayers, with Power 10 and
            // Accuracy 12.
            players.AllAvaibleChars = new List<GameObject> { Character("Player1", null, false), Character("Player2", null, false) };
            SpecialPlayers special = players.AllAvaibleChars[1].Add<SpecialPlayers>();
            special.PowerInt = 10;
            special.AccuracyInt = 12;

            TotalStatsWindow stats = Build.Make("Stats", canvas).Add<TotalStatsWindow>();
            // The stats window is given both pickers built above.
            stats.PlayerSelectionScript = players;
            stats.SelectionBallScript = selection;
            stats.PowerText = Build.Text("PowerText", "", stats.gameObject);
            stats.AccuracyText = Build.Text("AccuracyText", "", stats.gameObject);

            GameObject loading = Build.Make("LoadingScreen", canvas, false);
            LoadingScreenBall loadingBall = Build.Make("LoadingBall", loading).Add<LoadingScreenBall>();
            loadingBall.ChangeBallMaterial = new Material("LoadingBall");
            loadingBall.AllAvaibleBalls = balls;
            loadingScreen arrows = loading.Add<loadingScreen>();
            arrows.CanvasGO = canvasComponent;
            // Seven arrows go on the loading screen and seven under PlayArrows. The loadingScreen
            // gets the Canvas component rather than its GameObject.
            arrows.Arrows = Many("LoadingArrow", 7, loading);
            JustArrows playArrows = Build.Make("PlayArrows", canvas).Add<JustArrows>();
            playArrows.Arrows = Many("PlayArrow", 7, playArrows.gameObject);

            GameObject overlay = Build.Make("SpecialPlayerOverlay", canvas, false);
            // The two logic objects differ only in name and MultiPlayer_Selection: false builds
            // SelectionLogic and true builds MultiPlayerSelectionLogic. Both show the same loading
            // screen and share the ball picker and the overlay.
            foreach (bool multiPlayer in new[] { false, true })
            {
                GameObject logic = Build.Make(multiPlayer ? "MultiPlayerSelectionLogic" : "SelectionLogic", canvas);
                logic.Add<ShowGameObject>().ShowGameObjectGO = new[] { loading };
                // An empty array rather than null, so there is nothing to hide.
                logic.GetComponent<ShowGameObject>().HideGameObjectsGO = new GameObject[0];
                LoadLevel load = logic.Add<LoadLevel>();
                load.LoadingScreen = loading;
                load.SelectionBallGO = selection.gameObject;
                load.SpecialPayerGO = overlay;
                load.MultiPlayer_Selection = multiPlayer;
            }
            // Back and the multiplayer loader also use the shared loading screen.
            Build.Make("Back", canvas).Add<BackMenuScene>().LoadingScreen = loading;
            Build.Make("MultiPlayerLoader", canvas).Add<LoadMultiPlayerLevel>().LoadingScreen = loading;
        }
    }
}
