/*
 * Builds, in BuildPitch, the pitch shared by the tutorial and the first level, and Tutorial and
 * Level1 then add what only their scene needs. BuildPitch creates the cameras, the logic object
 * with its scripts, the fans, the goal with its trigger areas and targets, the spawn with the
 * players and ball, the keeper and the HUD, and then wires each script's fields to those objects.
 * Several steps read Pitch fields that earlier steps set, so Start, Logic and Fans exist before
 * any target is made, and the keeper's sound exists before its hands. The returned Pitch carries
 * those objects on to the scene methods.
 */
using System.Collections.Generic;
using System.Linq;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The ball and the goal areas sit on their own layers. The targeter's mask is 1 &lt;&lt; 9
        /// = 512, which selects only the area layer.
        /// </summary>
        const int BallLayer = 10, AreaLayer = 9;

        /// <summary>The pitch and its scripts, shared by the tutorial and the match scenes.</summary>
        class Pitch
        {
            /// <summary>
            /// Filled by BuildPitch and read afterwards by Tutorial and Level1 to attach their
            /// extra parts.
            /// </summary>
            public GameObject Canvas, Logic, Spawn, Ball, Keeper, IngameCam, MainCam, Movable, StartSceneGO, Ads, Fans;
            /// <summary>
            /// Players holds Player1 then Player2, and Targets holds the middle, left and right
            /// targets in that order.
            /// </summary>
            public GameObject[] Players, Targets;
            public StartScript Start;
            public ShootScript Shoot;
        }

        /// <summary>
        /// Returns the Collider so a call can chain on to its gameObject, as the slow-down zone
        /// does.
        /// </summary>
        static Collider Box(this GameObject go, Vector3 size, bool trigger)
        {
            Collider c = go.Add<BoxCollider>();
            c.size = size;
            c.isTrigger = trigger;
            return c;
        }

        static Text Points(string name, GameObject canvas, string state, Text score)
        {
            Text text = Build.Text(name, "", canvas);
            // The animator event at time 1 of the given state names SendPoints, and the
            // SendPointsBack on the same object is given the score text.
            Animator animator = text.gameObject.Add<Animator>();
            animator.AddEvent(state, 1f, "SendPoints");
            text.gameObject.Add<SendPointsBack>().ScoreText = score;
            return text;
        }

        static ExtraBonus Target(string name, Vector3 position, Vector3 size, GameObject parent, Pitch p, GameObject sprite, int multiplier, bool active = true)
        {
            // Copies p.Start, p.Fans and p.Logic at call time, so those must be set before any
            // target is made; every target is a trigger box.
            GameObject go = Build.Make(name, position, parent, active);
            go.Box(size, true);
            ExtraBonus bonus = go.Add<ExtraBonus>();
            bonus.StartScript = p.Start;
            bonus.MultiPlikator = multiplier;
            bonus.GoaldSoundCheering = p.Fans;
            bonus.GoalSoundGO = p.Logic;
            bonus.ExtraParticleSoundGO = p.Logic;
            // One object supplies the final sprite and both particle effects, so it needs a
            // SpriteRenderer or FinalTargetSprite is null.
            bonus.FinalTargetSprite = sprite.GetComponent<SpriteRenderer>();
            bonus.FinalParticleEffectOrange = sprite;
            bonus.FinalParticleEffectRed = sprite;
            return bonus;
        }

        static GameObject Player(string name, GameObject parent, GameObject logic, bool active)
        {
            GameObject player = Character(name, parent, active);
            // This is a local position relative to the parent, so each player stands at the same
            // offset from the spawn.
            player.transform.localPosition = new Vector3(0.1921369f, 0f, -1.618881f);
            player.Sound();
            PlayerScript script = player.Add<PlayerScript>();
            script.PlayerAnim = player.GetComponent<Animator>();
            script.ShootScript = logic;
            script.LoosingSound = Build.Clip("Loosing");
            script.CheeringSound = Build.Clip("Cheering");
            ShootSoundScript kick = player.Add<ShootSoundScript>();
            kick.RegularShot = Build.Clip("Shot");
            kick.PowerShot = Build.Clip("PowerShot");
            Animator a = script.PlayerAnim;
            // Both kick states fire the kick sound and the ball launch at 0.3 and end at 0.9.
            foreach (string shot in new[] { "ShootBool", "ShootBoolRight" })
            {
                a.AddEvent(shot, 0.3f, "PlaySound");
                a.AddEvent(shot, 0.3f, "ShootBallAnimation");
                a.AddEvent(shot, 0.9f, "EndOfAnimation");
            }
            foreach (string end in new[] { "VictoryJump2", "WinAnimation", "DefeatAnimation" })
            {
                // Only DefeatAnimation plays the losing sound, and each of the three end states
                // reaches the win board at time 2.
                a.AddEvent(end, 0.5f, end == "DefeatAnimation" ? "PlayLoosingSound" : "PlayWinningSound");
                a.AddEvent(end, 2f, "SendAnimationWinBoard");
            }
            return player;
        }

        static Pitch BuildPitch(bool tutorial)
        {
            Pitch p = new Pitch();
            p.Canvas = Build.Make("Canvas");
            Canvas canvas = p.Canvas.Add<Canvas>();
            p.MainCam = MainCamera();
            p.MainCam.GetComponent<Camera>().orthographic = true;
            // The in-game camera starts active only in the tutorial, and ShootScript below is
            // enabled only there too.
            p.IngameCam = Build.Make("IngameCam", new Vector3(0, 2, 4), null, tutorial);
            p.IngameCam.Add<Camera>();
            p.IngameCam.Add<Animator>();
            // A solid floor 60 by 60 and one unit thick, centred at y -0.5, so its top lies at y
            // 0.
            Build.Make("Ground", new Vector3(0, -0.5f, -5)).Box(new Vector3(60, 1, 60), false);

            p.Logic = Build.Make("GameLogic");
            // GameLogic gets an AudioSource and a PlaySingleSound with the Goal clip, and targets
            // later use this object for their goal and particle sounds.
            p.Logic.Single("Goal");
            p.Start = p.Logic.Add<StartScript>();
            p.Shoot = p.Logic.Add<ShootScript>();
            MouseSwipe swipe = p.Logic.Add<MouseSwipe>();
            // MouseSwipe starts disabled, and its ball is assigned near the end of this method.
            swipe.enabled = false;
            p.Shoot.enabled = tutorial;
            // The level, obstacle and random-position scripts are kept in locals and filled in
            // further down.
            GoalKeeperLevelUp keeperLevel = p.Logic.Add<GoalKeeperLevelUp>();
            ObsticlesScript obstacles = p.Logic.Add<ObsticlesScript>();
            RandomPositions randomTargets = p.Logic.Add<RandomPositions>();
            p.Start.TutorialBool = tutorial;

            p.Fans = Build.Make("Fans");
            p.Fans.Single("Cheering");
            FanSoundGO fanSound = p.Fans.Add<FanSoundGO>();
            fanSound.Cheering = Build.Clip("Cheering");
            fanSound.Boo = Build.Clip("Boo");
            var fans = new List<GameObject>();
            for (int i = 0; i < 3; i++)
            {
                // Three inactive fans, each with its own FanSoundGO that shares the clips of the
                // parent's FanSoundGO.
                GameObject fan = Build.Make("Fan" + i, p.Fans, false);
                Animator a = fan.Add<Animator>();
                a.AddEvent("Cheer", 0.1f, "CheeringSoundFunc");
                a.AddEvent("Boo", 0.1f, "BooSoundFunc");
                fan.Sound();
                fan.Add<FanSoundGO>().Cheering = fanSound.Cheering;
                fan.GetComponent<FanSoundGO>().Boo = fanSound.Boo;
                fan.Add<FansRandomAnim>().CheerStates = new List<string> { "Cheer", "Clap", "Boo" };
                fans.Add(fan);
            }

            // The goal: areas for the keeper in front, targets behind them, then the slow-down zone and the net.
            GameObject goal = Build.Make("Goal");
            GameObject effect = Build.Make("TargetEffect", goal, false);
            effect.Add<SpriteRenderer>();
            effect.Add<ParticleSystem>();
            // The posts stand at x ±3.72 and are 0.12 wide, so their inner faces lie at ±3.66. The
            // bar at y 2.5 is 0.12 thick, so its underside lies at 2.44.
            GameObject pillarLeft = Build.Make("PillarLeft", new Vector3(3.72f, 1.22f, -10.2f), goal);
            pillarLeft.Box(new Vector3(0.12f, 2.44f, 0.12f), false);
            GameObject pillarRight = Build.Make("PillarRight", new Vector3(-3.72f, 1.22f, -10.2f), goal);
            pillarRight.Box(new Vector3(0.12f, 2.44f, 0.12f), false);
            GameObject topBar = Build.Make("TopBar", new Vector3(0, 2.5f, -10.2f), goal);
            topBar.Box(new Vector3(7.56f, 0.12f, 0.12f), false);
            GameObject areas = Build.Make("GoalAreas", goal);
            // Row 0 is the lower row. Positive x is the left side, matching PillarLeft at +3.72.
            string[,] names = { { "Right3", "Middle4", "Left3" }, { "Right1", "Middle2", "Left1" } };
            var goalAreas = new List<GameObject>();
            for (int row = 0; row < 2; row++)
                for (int col = 0; col < 3; col++)
                {
                    // Columns sit at x -2.44, 0 and 2.44 and rows at y 0.61 and 1.83, each area
                    // 2.44 by 1.22. The six areas therefore exactly fill x -3.66 to 3.66 and y 0
                    // to 2.44 between the posts and the bar.
                    GameObject area = Build.Make(names[row, col], new Vector3(-2.44f + 2.44f * col, 0.61f + 1.22f * row, -9.7f), areas);
                    area.Box(new Vector3(2.44f, 1.22f, 0.2f), true);
                    // Each area gets the GoalAreas tag and the area layer that the targeter's mask
                    // selects; goalAreas keeps the areas in creation order.
                    area.tag = "GoalAreas";
                    area.layer = AreaLayer;
                    goalAreas.Add(area);
                }
            GameObject targets = Build.Make("Targets", goal);
            // The middle target sits at x 0, the left at 2.44 and the right at -2.44, each 2.44
            // square and behind the areas at z -10.5.
            p.Targets = new[] { "TargetMiddle", "TargetLeft", "TargetRight" }.Select((n, i) =>
                Target(n, new Vector3(new[] { 0, 2.44f, -2.44f }[i], 1.22f, -10.5f), new Vector3(2.44f, 2.44f, 1f), targets, p, effect, 1).gameObject).ToArray();
            // The movable target starts inactive, smaller and just in front of the fixed targets
            // at z -10.1.
            p.Movable = Target("MovableTarget", new Vector3(2.44f, 1.8f, -10.1f), new Vector3(1.2f, 1.2f, 0.4f), goal, p, effect, 1, false).gameObject;
            p.Movable.Add<MultiplierScript>();
            p.Movable.Add<Animator>();
            // A trigger strip behind the targets and in front of the solid net at z -11.7.
            Build.Make("SlowDownZone", new Vector3(0, 1.22f, -11.2f), goal).Box(new Vector3(7.3f, 2.44f, 0.3f), true).gameObject.Add<SlowDown>();
            Build.Make("Net", new Vector3(0, 1.22f, -11.7f), goal).Box(new Vector3(8f, 3f, 0.4f), false);
            GameObject goalCenter = Build.Make("GoalCenter", new Vector3(0, 1.22f, -10.3f), goal);
            GameObject finalTarget = Build.Make("FinalTarget", goal);
            GameObject finalTargetP = Build.Make("FinalTargetMark", goal, false);
            finalTargetP.Add<SpriteRenderer>();

            // The spawn holds the players and the ball; the ball flies towards -z.
            p.Spawn = Build.Make("Spawn", Vector3.zero);
            // The spawn is at the origin with no parent, so the local positions of the players and
            // the ball below equal their world positions.
            RandomSpawnPosition spawn = p.Spawn.Add<RandomSpawnPosition>();
            // The tutorial takes only the first spawn point, at the origin, while a match uses all
            // three, each a separate top-level object.
            spawn.SpawnPoints = new[] { new Vector3(0, 0, 0), new Vector3(-1, 0, 1), new Vector3(1, 0, 2) }.Take(tutorial ? 1 : 3)
                .Select((v, i) => Build.Make("SpawnPoint" + i, v)).ToArray();
            // Player1 is inactive at creation in the tutorial and switched on once it is built, so
            // it ends up active in both modes; Player2 starts inactive.
            p.Players = new[] { Player("Player1", p.Spawn, p.Logic, !tutorial), Player("Player2", p.Spawn, p.Logic, false) };
            if (tutorial) p.Players[0].SetActive(true);
            p.Ball = Build.Make("Ball", p.Spawn);
            p.Ball.transform.localPosition = new Vector3(0.497f, 0.124f, 0.77f);
            p.Ball.layer = BallLayer;
            Rigidbody body = p.Ball.Add<Rigidbody>();
            p.Ball.Box(new Vector3(0.22f, 0.22f, 0.22f), true);
            p.Ball.Add<HitScript>();
            p.Ball.Add<TrailRenderer>();
            // The projectile targeter on the ball is given its goal areas, keeper, hands and the
            // frame of posts and bar further down.
            projectileTargeter targeter = p.Ball.Add<projectileTargeter>();
            GameObject visualBall = Build.Make("VisualBall", p.Ball);
            visualBall.Add<Animator>();
            visualBall.Mesh("Ball");

            // The keeper: IK, animations, and hands that slow the ball.
            p.Keeper = Build.Make("GoalKeeper", new Vector3(-1.05f, 0.022f, -10f));
            p.Keeper.Add<Animator>();
            p.Keeper.Add<BipedIK>().enabled = false;
            // The save sound is added before the hands, because each hand reads the keeper's
            // PlaySingleSound.
            p.Keeper.Single("Save");
            MyInterActionSystem hands = p.Keeper.Add<MyInterActionSystem>();
            foreach (string side in new[] { "Left", "Right" })
            {
                // Make sets world positions, so the hands stand at x ±0.5 and height 1.3, and left
                // again lies at positive x.
                GameObject hand = Build.Make(side + "Hand", new Vector3(side == "Left" ? 0.5f : -0.5f, 1.3f, -10f), p.Keeper);
                hand.Box(new Vector3(0.25f, 0.25f, 0.25f), true);
                SlowDownGoalKeeper slow = hand.Add<SlowDownGoalKeeper>();
                slow.StrengthSlowDownF = 1f;
                slow.PlayerGO = p.Keeper;
                slow.Single = p.Keeper.GetComponent<PlaySingleSound>();
                // Each hand's Transform goes to the matching side of the interaction system.
                if (side == "Left") hands.LeftHand = hand.transform; else hands.RightHand = hand.transform;
            }
            // The four hand targets are empty objects under the goal, shared by the interaction
            // system and the targeter.
            hands.LeftHandGO = Build.Make("LeftHandTarget", goal);
            hands.RightHandGO = Build.Make("RightHandTarget", goal);
            hands.BothLeftHandGO = Build.Make("BothLeftHandTarget", goal);
            hands.BothRightHandGO = Build.Make("BothRightHandTarget", goal);
            keeperLevel.BallTargeter = targeter;

            targeter.Ball = p.Ball;
            targeter.BallRigidbody = body;
            targeter.GoalAreas = goalAreas;
            // One animation time of 0.3 per goal area, six in all, in the same order as GoalAreas.
            targeter.AnimationTime = goalAreas.Select(a => 0.3f).ToList();
            targeter.FinalTargetGO = finalTarget;
            targeter.FinalTargetP = finalTargetP;
            targeter.GoalKeeperGO = p.Keeper;
            targeter.GoalKeeperAnimC = p.Keeper.GetComponent<Animator>();
            targeter.myLayerMask = 1 << AreaLayer;
            targeter.Shoot_script = p.Shoot;
            targeter.MyInterActionGoalKeeper = hands;
            targeter.PillarLeft = pillarLeft.transform;
            targeter.PillarRight = pillarRight.transform;
            targeter.TopBorder = topBar.transform;
            targeter.GoalTriggerGO = goal;
            targeter.LeftHandGO = hands.LeftHandGO;
            targeter.RightHandGO = hands.RightHandGO;
            targeter.BothLeftHandGO = hands.BothLeftHandGO;
            targeter.BothRightHandGO = hands.BothRightHandGO;

            p.IngameCam.Add<ReplayCams>().BallGO = p.Ball;

            // HUD
            Text score = Build.Text("ScoreText", "0", p.Canvas);
            Text timer = Build.Text("TimerText", "", p.Canvas);
            // A trigger box 12 by 6 by 10 centred at z -5, so it spans z 0 to -10, from the spawn
            // to the goal line, and x -6 to 6.
            GameObject wind = Build.Make("Wind", new Vector3(0, 2, -5));
            wind.Box(new Vector3(12, 6, 10), true);
            WindScript windScript = wind.Add<WindScript>();
            windScript.BallGO = p.Ball;
            windScript.WindOnBool = true;
            // Four directions along ±x, the last two with an upward part of 0.2.
            windScript.DirWind0 = new Vector3(-1, 0, 0);
            windScript.DirWind1 = new Vector3(1, 0, 0);
            windScript.DirWind2 = new Vector3(-1, 0.2f, 0);
            windScript.DirWind3 = new Vector3(1, 0.2f, 0);
            windScript.StrengthM = 0.5f;

            GameObject ice = Build.Make("IceTime");
            ice.Sound();
            GameSounds sounds = ice.Add<GameSounds>();
            sounds.StartSound = Build.Clip("Start");
            sounds.EndSound = Build.Clip("End");
            sounds.IceTimeSound = Build.Clip("IceTime");
            sounds.EndBeepSound = Build.Clip("Beep");
            IceTimeScript iceTime = ice.Add<IceTimeScript>();
            iceTime.IceEffectGO = Picture("IceEffect", p.Canvas, false);
            iceTime.StartScript = p.Start;

            p.Ads = Build.Make("Ads");
            UnityTestAd ads = p.Ads.Add<UnityTestAd>();
            // The ad script points back to the logic object and owns a hidden thank-you border
            // with its gold text.
            ads.IngameComOn = true;
            ads.StartGO = p.Logic;
            ads.VideoCommercialsThankYouBorder = Build.Make("VideoThankYou", p.Canvas, false);
            ads.VideoCommercialThankYouGoldText = Build.Text("VideoThankYouGold", "", ads.VideoCommercialsThankYouBorder);
            // Add returns the OptionMenu, and GetComponent below fetches that same one for the
            // remaining fields.
            p.Logic.Add<OptionMenu>().GameLogic = p.Logic;
            OptionMenu options = p.Logic.GetComponent<OptionMenu>();
            options.Shadow_Text = Build.Text("ShadowText", "", p.Canvas, false);
            options.Sound_Text = Build.Text("SoundText", "", p.Canvas, false);
            options.ShadowGameObjects = new[] { Build.Make("PlayerShadow1", p.Players[0]), Build.Make("PlayerShadow2", p.Players[1]) };

            StartScript s = p.Start;
            // The start button is active only in a match.
            s.StartBtnGO = Build.Make("StartButton", p.Canvas, !tutorial);
            s.TimerText = timer;
            s.ScoreText = score;
            s.ExtraBallText = Build.Text("ExtraBallText", "", p.Canvas);
            s.BallGO = p.Ball;
            s.ExtraBallImage = Picture("ExtraBallImage", p.Canvas);
            s.ExtraBallImage.Add<Animator>();
            s.Dust_GO = Build.Make("Dust", null, false);
            s.RotationBallGO = visualBall;
            s.Player1_Start = p.Spawn;
            // ToList makes a separate list for each script, so changing one script's list leaves
            // the others as they are.
            s.AllAvaibleChars = p.Players.ToList();
            s.TargetGO = goalCenter;
            s.MultiPlayerProgress = Many("ProgressArrow", 6, p.Canvas);
            s.MultiPlayerText = Build.Text("MultiplierText", "", p.Canvas);
            s.IceTimeGO = ice;
            s.WindGO = wind;
            s.GoalKeeperLevel_Text = Build.Text("KeeperLevelText", "", p.Canvas);
            s.AllGoalTriggers = p.Targets;
            // Both points texts are given the same score text.
            s.EarnedPointsGO = Points("EarnedPoints", p.Canvas, "PointsEarnedAnimation", score).gameObject;
            s.ExtraEarnedPointsGO = Points("ExtraEarnedPoints", p.Canvas, "ExtraPointsEarned", score).gameObject;
            s.Fans = fans.ToArray();
            s.CommercialGO = Commercial(false).gameObject;
            s.MainCamGO = p.MainCam;
            s.IngameCamGO = p.IngameCam;

            ShootScript sh = p.Shoot;
            sh.StartScript_Script = s;
            sh.AllAvaibleChars = p.Players.ToList();
            // Ball and BallGO name the same object, as do MainTargetGO and MovableGO below.
            sh.Ball = p.Ball;
            sh.BallGO = p.Ball;
            sh.ProjecTileTarget = targeter;
            sh.MouseSwipeScript = swipe;
            sh.VisualBallGO = visualBall;
            sh.WindGO = wind;
            sh.CamGO = p.IngameCam;
            sh.SwipeBonusSpeed = 10f;
            sh.SwipeBonusHeight = 18f;
            // The kick particle and the power-shot glow start inactive, under the spawn and the
            // ball.
            sh.ParticleGO = Build.Make("KickParticle", p.Spawn, false);
            sh.ParticleGO.Add<ParticleSystem>();
            sh.TargetGO2 = goalCenter;
            sh.GoalTriggerGO = goal;
            sh.RandomSpawnGO = p.Spawn;
            sh.GoalKeeperGO = p.Keeper;
            sh.AreasGO = areas;
            sh.GlowGameObject = Build.Make("PowerShotGlow", p.Ball, false);
            sh.MainTargetGO = p.Movable;
            sh.MovableGO = p.Movable;
            swipe.Ball = p.Ball;

            obstacles.SpawnPointGO = Build.Make("ObstacleSpawn", new Vector3(0, 0, -5));
            // Three obstacle templates, 0.6, 1.2 and 1.8 wide and each 1.8 high, passed through
            // Engine.Prefab.
            obstacles.Obsticles = Enumerable.Range(1, 3).Select(i =>
            {
                GameObject wall = Engine.Prefab(Build.Make("Obstacle" + i));
                wall.Box(new Vector3(0.6f * i, 1.8f, 0.3f), false);
                return wall;
            }).ToArray();
            randomTargets.RandomGOs = p.Targets;
            // The random-target box spans x -2.4 to 2.4 and y 1 to 1.4 at a fixed z of -10.5, the
            // targets' own depth.
            randomTargets.BoxMin = new Vector3(-2.4f, 1f, -10.5f);
            randomTargets.BoxMax = new Vector3(2.4f, 1.4f, -10.5f);

            p.StartSceneGO = Build.Make("StartScene");
            p.StartSceneGO.Sound();
            // The countdown controller gets its own copy of the player list, both cameras and the
            // logic object.
            StartScene start = p.StartSceneGO.Add<StartScene>();
            start.TutorialBool = tutorial;
            start.StartCounterImage = Build.Image("CountDown", p.Canvas, false);
            // Countdown sprites in the order Three, Two, One; a missing sprite loads as null.
            start.StartImages = new[] { Build.Sprite("Three"), Build.Sprite("Two"), Build.Sprite("One") };
            start.BeepSound1 = Build.Clip("Beep");
            start.GoSound = Build.Clip("Go");
            start.AllAvaibleChars = p.Players.ToList();
            start.MainCamGO = p.MainCam;
            start.IngameCamGO = p.IngameCam;
            start.GameLogicGO = p.Logic;
            start.DestroyGO = new[] { Build.Make("CountDownBorder", p.Canvas, false) };
            start.DestroyShadow = new[] { Build.Make("Shadow1"), Build.Make("Shadow2") };
            return p;
        }

        static void Tutorial()
        {
            // Builds the pitch in tutorial mode, then adds the tutorial script, its borders and
            // hand animations, and two corner targets.
            Pitch p = BuildPitch(true);
            p.Movable.GetComponent<ExtraBonus>().TutorialBool = true;
            // The movable target is moved but stays inactive, as BuildPitch made it.
            p.Movable.transform.position = new Vector3(0.5f, 0.9f, -10.1f);
            TutorialScript t = Build.Make("TutorialLogic", p.Canvas).Add<TutorialScript>();
            t.gameObject.Sound();
            t.MainScriptsGO = p.Logic;
            t.StartCamGO = p.IngameCam;
            t.YesSound = Build.Clip("Yes");
            t.GotItSound = Build.Clip("GotIt");
            // Ten borders, with only the first shown at the start.
            GameObject[] borders = Many("TutorialBorder", 10, p.Canvas);
            borders[0].SetActive(true);
            t.Border1 = borders[0]; t.Border2 = borders[1]; t.Border3 = borders[2]; t.Border4 = borders[3]; t.Border5 = borders[4];
            t.Border6 = borders[5]; t.Border7 = borders[6]; t.Border8 = borders[7]; t.Border9 = borders[8]; t.Border10 = borders[9];
            // The seven hand animations map in order to HandAnimation4 through HandAnimation10.
            GameObject[] handAnimations = Many("HandAnimation", 7, p.Canvas);
            t.HandAnimation4 = handAnimations[0]; t.HandAnimation5 = handAnimations[1]; t.HandAnimation6 = handAnimations[2];
            t.HandAnimation7 = handAnimations[3]; t.HandAnimation8 = handAnimations[4]; t.HandAnimation9 = handAnimations[5]; t.HandAnimation10 = handAnimations[6];
            t.Wall1GO = Build.Make("TutorialWall", new Vector3(3, 0.9f, -5), null, false);
            t.Wall1GO.Box(new Vector3(1.2f, 1.8f, 0.3f), false);
            t.TargetsInGoalGO = Build.Make("CornerTargets", null, false);
            // Looks up, with FindAny, the TargetEffect that BuildPitch created inactive.
            GameObject effect = Engine.FindAny("TargetEffect");
            // Two corner targets in the upper corners at x ±2.9 and y 1.9, under the inactive
            // CornerTargets parent.
            ExtraBonus[] corners = { Target("CornerLeft", new Vector3(2.9f, 1.9f, -10.1f), new Vector3(1.4f, 1.2f, 0.4f), t.TargetsInGoalGO, p, effect, 1),
                Target("CornerRight", new Vector3(-2.9f, 1.9f, -10.1f), new Vector3(1.4f, 1.2f, 0.4f), t.TargetsInGoalGO, p, effect, 1) };
            foreach (ExtraBonus corner in corners) corner.TutorialBool = true;
            p.Start.GoalTargetsGO = corners.Select(c => c.gameObject).ToArray();
            p.Start.TutorialScript = t;
            t.MovableObjectGO = p.Movable;
            t.FinishBorderGO = Build.Make("FinishBorder", p.Canvas, false);
            t.LoadingScreen = Build.Make("LoadingScreen", p.Canvas, false);
        }

        static Pitch Level1()
        {
            // Builds the pitch in match mode and adds the win board, score banners, game modes,
            // weather and effects.
            Pitch p = BuildPitch(false);
            MusicLoop(false);
            StartScript s = p.Start;
            // The win board is hidden, with its own AudioSource for the cash sound and one text
            // per total.
            GameObject board = Build.Make("WinBoard", p.Canvas, false);
            board.Sound();
            WinBoard win = board.Add<WinBoard>();
            win.GameLogicGO = p.Logic;
            win.HightScoreGO = Picture("NewHighScore", board, false);
            win.HightScoreGO.Add<Animator>();
            win.CashSound = Build.Clip("Cash");
            win.TotalPointsText = Build.Text("WinPoints", "", board);
            win.TotalShotsText = Build.Text("WinShots", "", board);
            win.TotalHitsText = Build.Text("WinHits", "", board);
            win.PercentageText = Build.Text("WinPercentage", "", board);
            win.ExperienceText = Build.Text("WinExperience", "", board);
            win.GoldText = Build.Text("WinGold", "", board);
            win.CommercialGO = p.Ads;
            s.WinBoardGO = board;

            // The target banner starts hidden, so its texts are hidden with it; the gold text,
            // gold animation and retry banner are also inactive themselves.
            GameObject banner = Build.Make("TargetBanner", p.Canvas, false);
            s.TargetScoreEnd_Banner = banner;
            s.TargetScoreEnd_Banner_Level_Text = Build.Text("BannerLevel", "", banner);
            s.TargetScoreEnd_Banner_Score_Text = Build.Text("BannerScore", "", banner);
            s.TargetScoreEnd_Banner_Next_Score_Text = Build.Text("BannerNextScore", "", banner);
            s.TargetScoreEnd_Banner_Retry_Next_Btn_Text = Build.Text("BannerButton", "", banner);
            s.TargetScore_Gold_Text = Build.Text("BannerGold", "", banner, false);
            s.GoldAnimation_Text = Build.Make("BannerGoldAnimation", banner, false);
            s.ResetBanner = Build.Make("RetryBanner", banner, false);
            s.Taret_Score_Final_end_Banner = Build.Make("FinalBanner", p.Canvas, false);

            // GameModes holds the ball and timer HUDs, hidden at the start, and the target-score
            // texts. Its PlayerGO is the StartScene object, not a player.
            GameModes modes = Build.Make("GameModes", p.Canvas).Add<GameModes>();
            modes.UI_Ball = Build.Make("BallHud", p.Canvas, false);
            modes.UI_Timer = Build.Make("TimerHud", p.Canvas, false);
            modes.ScoreText = Build.Text("TargetText", "", p.Canvas);
            modes.Next_Score_Text = Build.Text("NextTargetText", "", p.Canvas);
            modes.Level_Text = Build.Text("StageText", "", p.Canvas);
            modes.TargetScoreGO = Build.Make("TargetScoreHud", p.Canvas, false);
            modes.PlayerGO = p.StartSceneGO;
            StartBannerScript startBanner = Build.Make("StartBanner", modes.TargetScoreGO).Add<StartBannerScript>();
            startBanner.Score_Text = Build.Text("StartBannerScore", "", startBanner.gameObject);
            startBanner.Next_Target_Text = Build.Text("StartBannerNext", "", startBanner.gameObject);
            startBanner.Level_Text = Build.Text("StartBannerLevel", "", startBanner.gameObject);

            WeatherScript weather = Build.Make("Weather").Add<WeatherScript>();
            weather.DayGOs = Many("DaySky", 2, null, true);
            weather.NightGOs = Many("NightSky", 2, null, true);
            weather.LightningBoltGOs = Many("LightningBolt", 2, null);
            foreach (GameObject bolt in weather.LightningBoltGOs) bolt.Add<ParticleSystem>();
            weather.LightsOfBolGO = Many("BoltLight", 4, null);
            foreach (GameObject light in weather.LightsOfBolGO) light.Add<Animator>();
            weather.End_Start_GO_DAY = Many("DayStartEnd", 1, null, true);
            weather.End_Start_GO_NIGHT = Many("NightStartEnd", 1, null, true);
            // Takes the second material of each player's Renderer, so each player needs a Renderer
            // with at least two materials or this throws.
            weather.Cloth_Material = p.Players.Select(pl => pl.GetComponent<Renderer>().materials[1]).ToArray();
            weather.BallGO = p.Ball;
            weather.PlayerGO = p.Players[0];
            weather.Normal_Rain_GO = Build.Make("Rain", null, false);
            LocationScript location = Build.Make("Location").Add<LocationScript>();
            // Mesh gives the keeper a Renderer with one Keeper material, and that material goes to
            // the location script.
            location.GoalKeeperMaterial = p.Keeper.Mesh("Keeper").materials[0];
            location.SkySnowGO = Build.Make("SnowSky", null, false);
            location.SkyNormalGO = Build.Make("NormalSky", null, false);

            CloseUp closeUp = Build.Make("CloseUp", p.Canvas).Add<CloseUp>();
            closeUp.BGBorder = Build.Make("CloseUpBorder", p.Canvas, false);
            closeUp.MainCamGO = p.MainCam;
            AwesomeAnimation trick = Build.Make("Trick").Add<AwesomeAnimation>();
            trick.PlayerGO = p.Players[0];
            trick.BallGO = p.Shoot.VisualBallGO;
            // The look object and its rotation helper are children of the keeper, with the ball as
            // LookAtGO.
            LookAtScript look = Build.Make("KeeperLook", p.Keeper).Add<LookAtScript>();
            look.LookAtGO = p.Ball;
            look.RotationGO = Build.Make("KeeperLookRotation", p.Keeper);
            look.LookBool = true;
            Build.Make("TargetJumps").Add<TargetJumps>().Targets = Many("JumpTarget", 3, p.Canvas);
            BlizzardScript blizzard = Build.Make("Blizzard", p.Canvas, false).Add<BlizzardScript>();
            // Loads Blizzard0 to Blizzard31. The explicit cast throws for an object of another
            // type, while a missing one stays null.
            blizzard.BlizzardTexture = Enumerable.Range(0, 32).Select(i => (Texture)Resources.Load("Blizzard/Blizzard" + i)).ToArray();
            blizzard.UiMaterial = new Material("Blizzard");
            blizzard.gameObject.Sound();
            blizzard.LightningBoltSound = Build.Clip("LightningBolt");
            reziseSceene resize = p.MainCam.Add<reziseSceene>();
            resize.SetUpX = 10f;
            resize.SetUpY = 16f;
            Trajectory preview = Build.Make("TrajectoryBall", new Vector3(6, 0.11f, 0)).Add<Trajectory>();
            // A kinematic body on the preview ball, whose end point lies 10 units along -z at the
            // same x.
            preview.gameObject.Add<Rigidbody>().isKinematic = true;
            preview.speed = 10f;
            preview.EndPosGO = Build.Make("TrajectoryEnd", new Vector3(6, 0, -10)).transform;
            preview.projectile = Engine.Prefab(Build.Make("TrajectorySphere"));
            trajectoryCalculator line = Build.Make("TrajectoryLine", new Vector3(0, 1, 0)).Add<trajectoryCalculator>();
            line.lineRendererToDrawTrajectory = line.gameObject.Add<LineRenderer>();
            // A velocity of 5 up and 10 towards the goal, with maximumIterations set to 200.
            line.projectileVelocity = new Vector3(0, 5, -10);
            line.maximumIterations = 200;
            return p;
        }
    }
}
