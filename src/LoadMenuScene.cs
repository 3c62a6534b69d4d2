using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a scene asynchronously behind a loading screen and first stores the current scene's name
/// as "LastMenuScene" so later code can return to it.
/// </summary>
public class LoadMenuScene : MonoBehaviour {

    public GameObject LoadingScreen;

    private IEnumerator StartLoading(string LevelName)
    {
        AsyncOperation async = Application.LoadLevelAsync(LevelName);

        while (!async.isDone)
        {
            yield return async;
        }


    }

    public void LoadLevelFunc(string LevelName)
    {
        LoadingScreen.SetActive(true);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("LastMenuScene", Application.loadedLevelName);

        StartCoroutine("StartLoading", LevelName);
    }

}
