using UnityEngine;

public class ObsticlesScript : MonoBehaviour {

	public int ObistclesLevel;
	public int DifCounter;
	public GameObject CreatedGO;
	public GameObject[] Obsticles;
	public GameObject SpawnPointGO;

	public void CreateObsticle2 () {
		if (CreatedGO) {
			Destroy (CreatedGO);
		}

		// Level 1 takes the first obstacle; levels past the list take the last one.
		int Level = ObistclesLevel + DifCounter;
		if (Level > 0) {
			GameObject Obsticle = Obsticles [Mathf.Min (Level, Obsticles.Length) - 1];
			CreatedGO = Instantiate (Obsticle, SpawnPointGO.transform.position, SpawnPointGO.transform.rotation) as GameObject;
		}
	}
}
