/*
 * Menu actions that lead into gameplay scenes. GameMode and LoadLevelCheckBall check unlock and
 * selection state before loading, and MultiPlayer checks Connected_Bool, which is set from
 * outside. Loads go through LoadLevelFunc, which shows the loading screen, resets the time scale,
 * can show a full-screen ad and then runs the async load.
 */
using System.Collections;
using UnityEngine;

public class LoadLevel : MonoBehaviour
{
    public GameObject LoadingScreen;
    public GameObject LoadingCircle;

    public GameObject SelectionBallGO;
    public GameObject LockedGO;
    public GameObject PopUpGO;

    public bool Connected_Bool;
    public GameObject PleaseConnectGO;

    public bool CommercialBool;
    public GameObject CommercialGO;
    public GameObject SpecialPayerGO;

    public bool MultiPlayer_Selection;

    private IEnumerator StartLoading(string LevelName)
    {
        AsyncOperation async = Application.LoadLevelAsync(LevelName);

        while (!async.isDone)
        {
            // Yielding the AsyncOperation waits until loading is complete, so this loop normally
            // runs once.
            yield return async;
        }

    }

    public void MinusGoldIfPlaying()
    {
        int myGold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold");
        // Subtracts the stored "EntyFee" from "Gold" without clamping, so a fee larger than the
        // balance stores a negative Gold value.
        myGold = myGold - CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("EntyFee");

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", myGold);

    }

    public void GameMode(int GameModeInt)
    {
        // Mode 2 is refused at locations above 3 with a sound and a popup. Otherwise a mode is
        // stored only when the lock overlay is hidden, and it loads SelectionScene through
        // LoadMenuScene, which records this scene as the last menu scene.
        if (GameModeInt == 2 && GetComponent<GameModeSelection>().LocationInt > 3)
        {
            GetComponent<PlaySingleSound>().PlaySound();
            PopUpGO.SetActive(true);
        }

        else if (!LockedGO.activeSelf)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("GameMode", GameModeInt);

            GetComponent<LoadMenuScene>().LoadLevelFunc("SelectionScene");
        }

        else
        {
            GetComponent<PlaySingleSound>().PlaySound();
        }

    }


    public void MultiPlayer(string Level_Name)
    {
        if (Connected_Bool)
        {
            LoadLevelFunc(Level_Name);
        }

        else
        {
            PleaseConnectGO.SetActive(true);

        }
    }

    public void LoadLevelFunc(string LevelName)
    {
        if (LoadingScreen)
        {
            LoadingScreen.SetActive(true);
        }


        // Time.timeScale is global and survives scene loads, so it is set back to 1 in case the
        // current scene was paused.
        Time.timeScale = 1;

        if (CommercialBool)
        {
            CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
        }

        // The coroutine is started by name, so the string must match the private StartLoading
        // method.
        StartCoroutine("StartLoading", LevelName);
    }

    public void LoadLevelCheckBall()
    {
        // Loading needs a selected ball and a hidden SpecialPayerGO. The multiplayer path stores
        // mode 100 before loading Level2.
        if (SelectionBallGO.GetComponent<SelectionBall>().HaveBoolTrue && !SpecialPayerGO.activeSelf)
        {
            gameObject.GetComponent<ShowGameObject>().Show();

            if (!MultiPlayer_Selection)
            {
                LoadLevelFunc("Level1");
            }

            else
            {
                gameObject.GetComponent<ShowGameObject>().Show();

                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("GameMode", 100);
                LoadLevelFunc("Level2");

            }
        }
    }
}
