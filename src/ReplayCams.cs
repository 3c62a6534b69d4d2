/*
 * Records the camera's starting pose, turns it toward the ball every frame while FollowBool is
 * set, and restores the pose on ResetCam.
 */
using UnityEngine;

public class ReplayCams : MonoBehaviour {

	public bool FollowBool;
	public GameObject BallGO;
	Vector3 StartPos;
	Quaternion StartRot;

	void Start () {
		StartPos = transform.position;
		StartRot = transform.rotation;
	}

	void Update () {
		if (FollowBool) {
			transform.LookAt (BallGO.transform.position);
		}
	}

	public void ResetCam () {
		transform.position = StartPos;
		transform.rotation = StartRot;
	}
}
