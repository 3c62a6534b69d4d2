/*
 * Places each listed object at a random point inside the axis-aligned box from BoxMin to BoxMax,
 * drawing each axis on its own.
 */
using UnityEngine;

public class RandomPositions : MonoBehaviour {

	public GameObject[] RandomGOs;
	public Vector3 BoxMin;
	public Vector3 BoxMax;

	public void RandomizePositions2 () {
		for (int i = 0; i < RandomGOs.Length; i++) {
			RandomGOs [i].transform.position = new Vector3 (Random.Range (BoxMin.x, BoxMax.x), Random.Range (BoxMin.y, BoxMax.y), Random.Range (BoxMin.z, BoxMax.z));
		}
	}
}
