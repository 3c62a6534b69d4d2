/*
 * Reads "Experience" once at Start and hides each lock object whose required experience is met.
 * Entries pair by index, so AllHairsLocked needs at least as many entries as neededEXP.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UnlockHairs : MonoBehaviour {

	public List<GameObject> AllHairsLocked = new List<GameObject>();
	public List<int> neededEXP = new List<int>();


	// Use this for initialization
	void Start () {

		
		int EXP = ObscuredPrefs.GetInt ("Experience");

		for (int a = 0; a < neededEXP.Count; a++) {

			if (neededEXP [a] <= EXP) {
				AllHairsLocked [a].SetActive (false);
			}



		}

	}
	

}
