/*
 * Registers a builder for each scene name with the engine, which runs it when that scene loads and
 * then wakes what it built. Splash makes a canvas and gives a PlayMovie script the objects it
 * drives: a no-internet object, an image, a sprite, and a loading screen with a loading circle
 * inside it.
 */
using UnityEngine;

namespace Host
{
    /// <summary>One builder per scene; a scene with none (Training) loads empty.</summary>
    public static partial class Scenes
    {
        /// <summary>
        /// Must run before any scene load, because LoadScene looks builders up by name and an
        /// unregistered name builds nothing.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("Splash", Splash);
            Engine.RegisterScene("MainMenu", MainMenu);
            Engine.RegisterScene("SelectionScene", SelectionScene);
            Engine.RegisterScene("Tutorial", Tutorial);
            Engine.RegisterScene("Level1", () => Level1());
            Engine.RegisterScene("Level2", Level2);
        }

        static void Splash()
        {
            GameObject canvas = Build.Make("Canvas");
            canvas.Add<Canvas>();
            GameObject splash = Build.Make("SplashScreen");
            PlayMovie movie = splash.Add<PlayMovie>();
            movie.InternetConnectionGO = Build.Make("NoInternet", canvas, false);
            movie.LoadingScreenImage = Build.Image("SplashImage", canvas);
            movie.NewSplashScreenIMG = Build.Sprite("SplashScreen");
            movie.LoadingScreen = Build.Make("LoadingScreen", canvas, false);
            movie.LoadingCircle = Build.Make("LoadingCircle", movie.LoadingScreen);
        }
    }
}
