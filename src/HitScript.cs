/*
 * Counts every trigger entry and has any ExtraBonus on the entering collider send its score.
 */
using UnityEngine;

public class HitScript : MonoBehaviour {

	public int HitCounterInt;

	void OnTriggerEnter (Collider other) {
		HitCounterInt++;
		if (other.GetComponent<ExtraBonus> ()) {
			other.GetComponent<ExtraBonus> ().SendScore ();
		}
	}
}
