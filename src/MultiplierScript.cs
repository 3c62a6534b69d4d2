/*
 * Sets the ExtraBonus multiplier to 2 or 3, because integer Random.Range excludes 4, then
 * activates the object.
 */
using UnityEngine;

public class MultiplierScript : MonoBehaviour {

	public void CreateRandomMultiplier () {
		GetComponent<ExtraBonus> ().MultiPlikator = Random.Range (2, 4);
		gameObject.SetActive (true);
	}
}
