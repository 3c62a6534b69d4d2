/*
 * When an object on layer 10 enters this trigger, its Rigidbody velocity is divided per axis: x by
 * 20, y by 15, z by 30.
 */
using UnityEngine;

public class SlowDown : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == 10){
			other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(other.gameObject.GetComponent<Rigidbody>().velocity.x / 20f, other.gameObject.GetComponent<Rigidbody>().velocity.y / 15f, other.gameObject.GetComponent<Rigidbody>().velocity.z / 30f);
		}
	}
}
