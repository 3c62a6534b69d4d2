/*
 * Shows a loading screen and loads the scene saved under "LastMenuScene" asynchronously. It falls
 * back to "MainMenu" when that name is the current scene, the current scene name is empty, or the
 * saved name is "Tutorial".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BackMenuScene : MonoBehaviour {

	public GameObject LoadingScreen;
	AsyncOperation async1;

	IEnumerator StartLoading (string LevelName) {

		if (Application.loadedLevelName == LevelName || Application.loadedLevelName == string.Empty
			|| "Tutorial" == LevelName) {
		
			async1 = Application.LoadLevelAsync ("MainMenu");
		
		} else {
			async1 = Application.LoadLevelAsync (LevelName);
		}


		while (!async1.isDone) {

			Debug.Log (async1.progress);
			yield return async1;

		}





	}

	public void LoadLevelFunc () {
		
		LoadingScreen.SetActive (true);
		StartCoroutine ("StartLoading" , ObscuredPrefs.GetString ("LastMenuScene"));
	}



}
