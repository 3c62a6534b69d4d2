/*
 * Moves this object to the position of one spawn point, each equally likely.
 */
using UnityEngine;

public class RandomSpawnPosition : MonoBehaviour {

	public GameObject[] SpawnPoints;

	public void CalcRandomSpawnPos () {
		transform.position = SpawnPoints [Random.Range (0, SpawnPoints.Length)].transform.position;
	}
}
