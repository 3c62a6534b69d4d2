/*
 * Plays the ice sound and shows the ice effect. After FreezeTime seconds of scaled time, it hides
 * the effect and sets the StartScript's StartBool.
 */
using UnityEngine;
using System.Collections;

public class IceTimeScript : MonoBehaviour {

	public GameObject IceEffectGO;
	public StartScript StartScript;
	public float FreezeTime = 3f;

	public void StartIceTime () {
		GetComponent<GameSounds> ().PlayIceTimeSoundF ();
		IceEffectGO.SetActive (true);
		StartCoroutine (EndIceTime ());
	}

	IEnumerator EndIceTime () {
		yield return new WaitForSeconds (FreezeTime);
		IceEffectGO.SetActive (false);
		StartScript.StartBool = true;
	}
}
