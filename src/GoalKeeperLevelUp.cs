/*
 * Passes a goalkeeper level on to the ball targeter's GoalKeeperlevelInt.
 */
using UnityEngine;

public class GoalKeeperLevelUp : MonoBehaviour {

	public projectileTargeter BallTargeter;

	public void LevelGoalKeeperUp2 (int Level) {
		BallTargeter.GoalKeeperlevelInt = Level;
	}
}
