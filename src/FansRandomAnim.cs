/*
 * Each time StartBool is set, plays one randomly chosen cheer state on the Animator once, then
 * clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class FansRandomAnim : MonoBehaviour {

	public bool StartBool;
	public List<string> CheerStates = new List<string>();

	void Update () {
		if (StartBool) {
			GetComponent<Animator> ().Play (CheerStates [Random.Range (0, CheerStates.Count)]);
			StartBool = false;
		}
	}
}
