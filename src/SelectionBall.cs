/*
 * Browses the balls with swipes that wrap at both ends, putting the shown ball's texture from
 * Resources/Balls on ChangeBallMaterial. An owned ball is saved as YourCurrentBall and built,
 * while a ball not owned leaves the saved choice unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class SelectionBall : MonoBehaviour {

	public int YourBallInt;
	public bool HaveBoolTrue;
	public Material ChangeBallMaterial;
	public List<GameObject> AllAvaibleBalls = new List<GameObject>();

	void Start () {
		YourBallInt = ObscuredPrefs.GetInt ("YourCurrentBall");
		ShowBall ();
	}

	public void SwipeLeft () {
		YourBallInt--;
		// With 5 balls, swiping left from 0 gives 4, and SwipeRight wraps 4 back to 0 the same
		// way.
		if (YourBallInt < 0) {
			YourBallInt = AllAvaibleBalls.Count - 1;
		}
		ShowBall ();
	}

	public void SwipeRight () {
		YourBallInt++;
		if (YourBallInt > AllAvaibleBalls.Count - 1) {
			YourBallInt = 0;
		}
		ShowBall ();
	}

	void ShowBall () {
		SuperBall Ball = AllAvaibleBalls [YourBallInt].GetComponent<SuperBall> ();
		ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Balls/" + Ball.TextureName) as Texture);

		// Owned when bought or when Experience reaches the ball, as in the ball shop.
		HaveBoolTrue = ObscuredPrefs.GetInt ("SuperBall" + YourBallInt) == 1 || ObscuredPrefs.GetInt ("Experience") >= Ball.Experience;
		if (HaveBoolTrue) {
			ObscuredPrefs.SetInt ("YourCurrentBall", YourBallInt);
			Ball.CreateBall ();
		}
	}
}
