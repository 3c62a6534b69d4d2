/*
 * Loads a multiplayer level with GameMode stored as 100, logging load progress until the scene has
 * loaded.
 */
using System.Collections;
using UnityEngine;

public class LoadMultiPlayerLevel : MonoBehaviour
{
    public GameObject LoadingScreen;

    public void LoadLevelFunc(string LevelName)
    {
        if (LoadingScreen)
        {
            LoadingScreen.SetActive(true);
        }

        Time.timeScale = 1;

        StartCoroutine("StartLoading", LevelName);

        // The coroutine has only started the async load at this point, and the new scene is not
        // activated before this method returns, so mode 100 is stored before it loads.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("GameMode", 100);

    }

    private IEnumerator StartLoading(string LevelName)
    {
        AsyncOperation async = Application.LoadLevelAsync(LevelName);

        while (!async.isDone)
        {
            Debug.Log(async.progress);

            yield return async;
        }


    }

}
