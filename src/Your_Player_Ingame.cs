/*
 * Activates the character chosen by the YourPlayer pref, falling back to index 0 for values above
 * 1, and records the index used in NewPlayer_Int.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Your_Player_Ingame : MonoBehaviour {

	public int NewPlayer_Int;
	public List <GameObject> AllAvaibleChars = new List <GameObject>();
	// Use this for initialization
	void Start () {
		int CurrentNumber;
		CurrentNumber = ObscuredPrefs.GetInt ("YourPlayer");
		if (CurrentNumber <= 1) {
			AllAvaibleChars[CurrentNumber].SetActive(true);
		}
		else {
			AllAvaibleChars[0].SetActive(true);
		}
		NewPlayer_Int = CurrentNumber <= 1 ? CurrentNumber : 0;
	}
	

}
