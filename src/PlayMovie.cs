/*
 * Locks the screen to portrait, clears the OfflineMode flag, plays the intro movie and then loads
 * either the Tutorial or the MainMenu scene. The scene choice depends only on whether TutorialDone
 * is stored as 1. The connection helpers either run that same start path again or show the
 * no-connection panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayMovie : MonoBehaviour
{

    public GameObject InternetConnectionGO;

    public Sprite NewSplashScreenIMG; 
    public Image LoadingScreenImage;
    public string OnlineString;
    public GameObject LoadingScreen;
    public GameObject LoadingCircle;

    void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("OfflineMode", 0);
        StartCoroutine(PlayStartMovie());
    }



    public void ShowNoInternetConnection()
    {
        InternetConnectionGO.SetActive(true);
    }

    IEnumerator DownloadFunc(WWW w2)
    {
        yield return w2;
        // On a failed request OnlineString keeps whatever it held before, so only a body of
        // exactly YouAreOnline starts the movie.
        if (w2.error == null)
        {
            OnlineString = w2.text;
        }
        if (w2.isDone)
        {
            Debug.Log(string.Empty + OnlineString);
            if (OnlineString == "YouAreOnline")
            {
                StartCoroutine(PlayStartMovie());
            }
            else
            {
                ShowNoInternetConnection();
            }
        }
    }

    public void TestInternetConnection()
    {
        // Reachability only says a network route exists, not that any server answers.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StartCoroutine(PlayStartMovie());
        }
        else
        {
            ShowNoInternetConnection();
        }
    }
    
    public void TestInternetConnectionRetry()
    {
        // Unlike TestInternetConnection, an unreachable result does nothing here, leaving the
        // panel as it is.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StartCoroutine(PlayStartMovie());
        }
    }

    protected IEnumerator PlayStartMovie()
    {
        Handheld.PlayFullScreenMovie("Intro.mov", Color.black, FullScreenMovieControlMode.CancelOnInput);
        yield return new WaitForSeconds(0.25f);
        // Any value other than 1, including 0, sends the player to the tutorial.
        int GetTutorialInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("TutorialDone");
        if (GetTutorialInt == 1)
        {
            LoadLevel();
        }
        else
        {
            LoadLevel2();
        }
    }

    IEnumerator StartLoading(string LevelName)
    {
        AsyncOperation async1 = Application.LoadLevelAsync(LevelName);
        while (!async1.isDone)
        {
            Debug.Log(async1.progress);
            yield return async1;
        }
    }
    public void LoadLevel2()
    {
        // Starting the coroutine by name lets it be stopped with the same string.
        StartCoroutine("StartLoading", "Tutorial");
    }

    public void LoadLevel()
    {

        StartCoroutine("StartLoading", "MainMenu");
    }
}
