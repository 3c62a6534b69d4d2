/*
 * Builds the multiplayer match scene by taking the pitch from Level1 and adding an opponent, a
 * login, matchmaking, a win board, a countdown, a gold pot and a swipe menu. Most new components
 * go onto one MultiPlayer object, which the other parts reference as their match maker. Shared
 * pieces are created once and handed to every script that needs them, such as the win board,
 * ingame border, opponent models and scoreboard texts. Level1 must run first, because its Pitch
 * supplies the canvas, logic object, cameras, players and ads that everything here wires into.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The match of Level1 in GameMode 100, with the multiplayer menu, matchmaking and the opponent.</summary>
        static void Level2()
        {
            Pitch p = Level1();
            StartScript s = p.Start;
            GameObject canvas = p.Canvas;
            // The start scene's player is pointed at the first of Level1's players.
            p.StartSceneGO.GetComponent<StartScene>().PlayerGO = p.Players[0];

            GameObject opponent = Build.Make("Opponent", new Vector3(2, 0, 1));
            // Two inactive opponent models sit under one parent at (2, 0, 1), and StartScript gets
            // the parent, not a model, as Player2_Start. The same two models go to
            // MultiPlayer_Opponent and StartMultiPlayerGame.
            GameObject[] opponents = { Character("Opponent1", opponent, false), Character("Opponent2", opponent, false) };
            s.Player2_Start = opponent;

            GameObject multi = Build.Make("MultiPlayer");
            multi.Single("Click");
            Ingame_Login login = multi.Add<Ingame_Login>();
            // This picture starts inactive and is also handed to the Matchmaker as its
            // G_Play_Image.
            login.G_Play_Image = Build.Image("MyPicture", canvas, false);
            login.G_Play_Image3 = Build.Image("MyScoreBoardPicture", canvas);
            login.PlayerName_Text = Build.Text("MyName", "", canvas);
            login.PlayerScoreBoard_Text = Build.Text("MyScoreBoardName", "", canvas);
            multi.Add<MultiPlayer_Modes>();
            GameObject searching = Build.Make("SearchingBorder", canvas, false);
            // The MultiPlayer object shows the searching border; HideGameObjectsGO is an empty
            // array rather than null.
            multi.Add<ShowGameObject>().ShowGameObjectGO = new[] { searching };
            multi.GetComponent<ShowGameObject>().HideGameObjectsGO = new GameObject[0];

            // One inactive win board, handed to StartScript, MultiPlayer_Start and
            // MultiPlayer_Opponent; board.Sound() runs on it before CashSound is set.
            GameObject board = Build.Make("MultiWinBoard", canvas, false);
            board.Sound();
            MultiPlayer_winBoard win = board.Add<MultiPlayer_winBoard>();
            win.CashSound = Build.Clip("Cash");
            // Four text slots per player: points, shots, hits and percentage.
            win.TotalPointsText_Player1 = Build.Text("P1Points", "", board);
            win.TotalShotsText_Player1 = Build.Text("P1Shots", "", board);
            win.TotalHitsText_Player1 = Build.Text("P1Hits", "", board);
            win.PercentageText_Player1 = Build.Text("P1Percentage", "", board);
            win.TotalPointsText_Player2 = Build.Text("P2Points", "", board);
            win.TotalShotsText_Player2 = Build.Text("P2Shots", "", board);
            win.TotalHitsText_Player2 = Build.Text("P2Hits", "", board);
            win.PercentageText_Player2 = Build.Text("P2Percentage", "", board);
            win.GoldText = Build.Text("WonGold", "", board);
            win.MultiPlayerGO = multi;
            win.CommercialGO = p.Ads;
            s.WinBoard_MultiPlayerGO = board;
            s.MatchMakerGO = multi;

            // Created here so that MultiPlayer_Start and StartMultiPlayerGame share the same
            // border.
            GameObject ingameBorder = Build.Make("IngameBorder", canvas, false);
            MultiPlayer_Start start = multi.Add<MultiPlayer_Start>();
            start.NotEnoughGOldGO = Build.Make("RematchNotEnoughGold", canvas, false);
            start.WinboardGO = board;
            start.IngameBorderGO = ingameBorder;
            start.MainScriptsGO = p.Logic;

            Matchmaker match = multi.Add<Matchmaker>();
            // Added disabled, so Unity calls neither its Start nor its Update until it is enabled.
            // MultiPlayer_Opponent is added the same way.
            match.enabled = false;
            match.GameLogicGO = p.Logic;
            match.MultiplayerGameModesGO = Build.Make("MultiPlayerModes", canvas);
            match.MyFlagGO = Build.Make("Flag");
            match.MyFlagGO.Add<CountryDetection1>();
            match.StatusText = Build.Text("StatusText", "", canvas);
            match.Player2ScoreBoardText = Build.Text("OpponentScoreBoardName", "", canvas);
            // Reuses the ads object that Level1's StartScript already holds.
            match.CommercialsGO = s.CommercialGO;
            match.StartScreenGO = Build.Make("StartScreen", canvas);
            match.StartLoadingScreenGO = Build.Make("StartLoadingScreen", canvas);
            match.G_Play_Image = login.G_Play_Image;
            match.ShowAskSearhMore = Build.Make("AskSearchMore", canvas, false);
            match.BackBtnGO = Build.Make("BackButton", canvas);
            match.ShowDiscoonectBorderGO = Build.Make("DisconnectBorder", canvas, false);
            match.Player1GoldCoinsGO = Build.Make("MyCoins", canvas, false);
            match.Player2GoldCoinsGO = Build.Make("OpponentCoins", canvas, false);
            match.BigGOldGO = Build.Make("Pot", canvas, false);
            match.SendingText = Build.Text("SendingText", "", canvas);
            match.RecievingText = Build.Text("RecievingText", "", canvas);
            match.DisconnectOppponent = Build.Make("OpponentDisconnected", canvas, false);
            match.FindSoundGO = Build.Make("FindSound");
            match.FindSoundGO.Single("Found");
            match.FaundTextGO = Build.Make("FoundText", canvas, false);
            match.AmbientSoundGO = Build.Make("Ambient");
            match.AmbientSoundGO.Sound().enabled = false;
            match.BGSound = Build.Make("BackgroundSound", null, false);

            MultiPlayer_Opponent other = multi.Add<MultiPlayer_Opponent>();
            other.enabled = false;
            other.AllAvaibleChars = opponents.ToList();
            other.PlayerMesh = opponents[0];
            // Twenty-nine inactive hair objects, OpponentHair0 to OpponentHair28, each with a Hair
            // mesh, under the opponent parent.
            other.HairsList = Enumerable.Range(0, 29).Select(i => { GameObject hair = Build.Make("OpponentHair" + i, opponent, false); hair.Mesh("Hair"); return hair; }).ToArray();
            other.GlassesGO = Build.Make("OpponentGlasses", opponent);
            // GlasseMesh and GlassesGO are the same object.
            other.GlasseMesh = other.GlassesGO;
            other.GlasseMesh.Mesh("Glasses");
            other.G_Play_Image_Player2 = Build.Image("OpponentPicture", canvas, false);
            other.G_Play_Image_Player4 = Build.Image("OpponentScoreBoardPicture", canvas);
            other.Player2BallMaterial = new Material("OpponentBall");
            // The same text object the Matchmaker got, so both scripts write to one label.
            other.Player2ScoreBoardName = match.Player2ScoreBoardText;
            other.Player2NameText = Build.Text("OpponentName", "", canvas);
            other.Player2_LevelText2 = Build.Text("OpponentLevel", "", canvas);
            other.Player2FlagImage2 = Build.Image("OpponentFlag", canvas);
            other.MultiPlayer_WinBoard_GO = board;
            other.Player2_Score_Text = Build.Text("OpponentScore", "0", canvas);
            other.Player2_Multiplier_Text = Build.Text("OpponentMultiplier", "x1", canvas);
            // Six arrow images for the opponent, inactive by Many's default.
            other.Player2_Arrows = Many("OpponentArrow", 6, canvas);
            other.Add_Score_text_player2 = Build.Text("OpponentAddedPoints", "", canvas);
            other.Add_Score_text_player2.gameObject.Add<Animator>();

            StartMultiPlayerGame game = p.Logic.Add<StartMultiPlayerGame>();
            game.StartCounterImage = Build.Image("MultiCountDown", canvas, false);
            // Three countdown sprites in the order Three, Two, One, paired with three beeps and a
            // Go clip.
            game.StartImages = new[] { Build.Sprite("Three"), Build.Sprite("Two"), Build.Sprite("One") };
            game.BeepSound1 = Build.Clip("Beep1");
            game.BeepSound2 = Build.Clip("Beep2");
            game.BeepSound3 = Build.Clip("Beep3");
            game.GoSound = Build.Clip("Go");
            game.AllAvaibleChars = p.Players.ToList();
            game.AllAvaibleChars_Player2 = opponents.ToList();
            game.MatchMakerGO = multi;
            game.MainCamGO = p.MainCam;
            game.IngameCameraGO = p.IngameCam;
            game.Player1Shadows = new[] { Build.Make("MyShadow1", null, false), Build.Make("MyShadow2", null, false) };
            game.Player2Shadows = new[] { Build.Make("OpponentShadow1", null, false), Build.Make("OpponentShadow2", null, false) };
            game.Ingame_Border_GO = ingameBorder;
            p.MainCam.Add<SendMultiPlayerStart>().MainScripts = p.Logic;
            // An animation event two seconds into MultiPlayerStartCam calls Send_MultiPlayer_Start
            // on the camera. This relies on p.MainCam already having an Animator, since only
            // SendMultiPlayerStart is added here.
            p.MainCam.GetComponent<Animator>().AddEvent("MultiPlayerStartCam", 2f, "Send_MultiPlayer_Start");

            // The pot text starts at 0, and its addGold, with StartCalcBool set, points at the pot
            // text itself.
            GameObject pot = Build.Text("PotGold", "0", match.BigGOldGO).gameObject;
            pot.Single("Coin");
            addGold potGold = pot.Add<addGold>();
            potGold.GoldTextGO = pot;
            potGold.StartCalcBool = true;
            // Both coin groups feed the same pot text through ADDGOLD events in CoinsFly, which is
            // set as their entry state.
            foreach (GameObject coins in new[] { match.Player1GoldCoinsGO, match.Player2GoldCoinsGO })
            {
                coins.Add<addGold>().GoldTextGO = pot;
                Animator flight = coins.Add<Animator>();
                flight.entryState = "CoinsFly";
                // Player 1 starts at i = 0 and gets ten events at 0.1 to 1.0 seconds. Player 2
                // starts at i = 1 and gets nine events at 0.2 to 1.0 seconds.
                for (int i = coins == match.Player1GoldCoinsGO ? 0 : 1; i < 10; i++) flight.AddEvent("CoinsFly", 0.1f * (i + 1), "ADDGOLD");
            }

            GameObject swipeMenu = Build.Make("SwipeUI", canvas);
            swipeMenu.Single("Swipe");
            SwipeUI ui = swipeMenu.Add<SwipeUI>();
            ui.UIAnim = Build.Make("FeePanels", swipeMenu).Add<Animator>();
            ui.MultiPlayerGO = multi;
            // The swipe object is its own SoundGO, and it also shows the inactive root-level
            // Display3D.
            ui.SoundGO = swipeMenu;
            ui.SearchingBorder = searching;
            ui.RelogGO = Build.Make("ReLogin", canvas, false);
            ui.NotEnoughGoldGO = Build.Make("NotEnoughGold", canvas, false);
            swipeMenu.Add<ShowGameObject>().ShowGameObjectGO = new[] { Build.Make("Display3D", null, false) };
            swipeMenu.GetComponent<ShowGameObject>().HideGameObjectsGO = new GameObject[0];
        }
    }
}
