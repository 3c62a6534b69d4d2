/*
 * Moves the left, right or both hand targets to the positions of their marker objects; only
 * positions change, not rotations.
 */
using UnityEngine;

public class MyInterActionSystem : MonoBehaviour {

	public Transform LeftHand;
	public Transform RightHand;
	public GameObject LeftHandGO;
	public GameObject RightHandGO;
	public GameObject BothLeftHandGO;
	public GameObject BothRightHandGO;

	public void RightHandMove () {
		RightHand.position = RightHandGO.transform.position;
	}

	public void LeftHandMove () {
		LeftHand.position = LeftHandGO.transform.position;
	}

	public void BothHandMove () {
		LeftHand.position = BothLeftHandGO.transform.position;
		RightHand.position = BothRightHandGO.transform.position;
	}
}
