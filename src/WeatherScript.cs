/*
 * Chooses day or night scenery at Awake from the stored Weather, GameMode and TargetScoreStage
 * values. It destroys the set that is not used and activates the other. Night also darkens the
 * player's cloth material and may turn on rain or start the looping lightning coroutine. Both
 * End_Start arrays are deactivated in every case.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class WeatherScript : MonoBehaviour {

	public GameObject[] DayGOs;
	public GameObject[] NightGOs;
	public GameObject[] LightningBoltGOs;
	public GameObject[] LightsOfBolGO;
	public GameObject[] End_Start_GO_NIGHT;
	public GameObject[] End_Start_GO_DAY;

	public Material[] Cloth_Material;


	public GameObject BallGO;
	public GameObject PlayerGO;
	public GameObject StrongWindGO;
	public GameObject Normal_Rain_GO;
	public GameObject Dust_GO;

	// Use this for initialization
	void Awake () {

		// The mode and stage rules below override this stored value.
		int WEATHER = ObscuredPrefs.GetInt ("Weather");

		int GameMode = ObscuredPrefs.GetInt ("GameMode");

		int gameTargetStage = ObscuredPrefs.GetInt("TargetScoreStage");

		// GameMode 100 forces day. In GameMode 2, stages 50-69 force night, and stages below 50 or
		// from 70 on force day.
		if (GameMode == 100) {
			WEATHER = 0;
		}

		if (GameMode == 2 && gameTargetStage >= 50 && gameTargetStage < 70) {
			WEATHER = 1;
		}

		if (GameMode == 2 && gameTargetStage < 50) {
			WEATHER = 0;
		}

		if (GameMode == 2 && gameTargetStage >= 70) {
			WEATHER = 0;
		}

		//IF DAY
		if (WEATHER == 0) {

			// Null checks skip entries that are empty in the inspector or already destroyed.
			for (int a=0; a < NightGOs.Length; a++) {

				if (NightGOs[a] != null) {
					Destroy (NightGOs [a]);
				}

			}

			int YourPlayerInt = ObscuredPrefs.GetInt ("YourPlayer");


			for (int a=0; a < DayGOs.Length; a++) {
			
				// Unlike the destroy loop above, this loop has no null check, so every DayGOs
				// entry must be assigned.
				DayGOs [a].SetActive (true);

			}


		}

		//IF SNOW
		else {

			for (int a=0; a < DayGOs.Length; a++) {

				if (DayGOs[a] != null) {
					Destroy (DayGOs [a]);
				}

			}



			for (int a=0; a < NightGOs.Length; a++) {
				NightGOs [a].SetActive (true);

			}

			// For example, GameMode 2 with stage 55 reaches this branch with WEATHER 1 and turns
			// on the normal rain.
			if (GameMode == 2) {


				if (gameTargetStage >= 50 && gameTargetStage < 60) {
					Normal_Rain_GO.SetActive (true);
				}



				if (gameTargetStage >= 60 && gameTargetStage < 70) {
					Normal_Rain_GO.SetActive (true);
				}


				if (gameTargetStage >= 70 && gameTargetStage < 90) {
					Normal_Rain_GO.SetActive (true);

					for (int a=0; a < NightGOs.Length; a++) {

						if (NightGOs[a] != null) {
							Destroy (NightGOs [a]);
						}

					}
				}

				if (gameTargetStage >= 90) {
					StartCoroutine(Weather_Blizzard(4f));
				}
			}





				// Any night mode other than 2 runs the lightning loop.
				if (GameMode != 2) {
					StartCoroutine(Weather_Blizzard(4f));
				}

	
			int YourPlayerInt = ObscuredPrefs.GetInt ("YourPlayer");
			// YourPlayer indexes Cloth_Material directly, so it must be a valid index. The tint
			// stays on the shared material asset.
			Cloth_Material [YourPlayerInt].color = Color.gray;
		}


		for (int a=0; a < End_Start_GO_NIGHT.Length; a++) {
			if (End_Start_GO_NIGHT [a] != null) {
				End_Start_GO_NIGHT [a].SetActive (false);
			}
		}

		for (int a=0; a < End_Start_GO_DAY.Length; a++) {
			if (End_Start_GO_DAY [a] != null) {
				End_Start_GO_DAY [a].SetActive (false);
			}
		}


	}

	/// <summary>
	/// Plays a scripted sequence of lightning bolts and flashes lasting 17.95 s, then starts itself
	/// again, so it repeats for as long as this object lives. It needs at least 2 LightningBoltGOs
	/// and 4 LightsOfBolGO entries.
	/// </summary>
	IEnumerator Weather_Blizzard (float waitTime) {


		yield return new WaitForSeconds (3.5f);


		LightningBoltGOs[0].SetActive(true);//itself
		LightningBoltGOs[0].GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds (0.15f);

		LightsOfBolGO[0].GetComponent<Animator>().gameObject.SetActive(true);
		LightsOfBolGO[0].GetComponent<Animator>().Play("LightinBlizzard");

		yield return new WaitForSeconds (3.5f);

		
		LightningBoltGOs[1].SetActive(true);//itself
		LightningBoltGOs[1].GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds (0.15f);

		LightsOfBolGO[1].GetComponent<Animator>().gameObject.SetActive(true);
		LightsOfBolGO[1].GetComponent<Animator>().Play("LightinBlizzard");

		yield return new WaitForSeconds (2.5f);
		
		LightsOfBolGO[2].GetComponent<Animator>().gameObject.SetActive(true);
		LightsOfBolGO[2].GetComponent<Animator>().Play("LightinBlizzard");


		yield return new WaitForSeconds (1.6f);
		
		LightsOfBolGO[3].GetComponent<Animator>().gameObject.SetActive(true);
		LightsOfBolGO[3].GetComponent<Animator>().Play("LightinBlizzard");


		yield return new WaitForSeconds (4f);

		
		LightningBoltGOs[0].SetActive(true);//itself
		LightningBoltGOs[0].GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds (0.15f);
		
		LightsOfBolGO[1].GetComponent<Animator>().Play("LightinBlizzard");
		LightsOfBolGO[1].GetComponent<Animator>().gameObject.SetActive(true);
		

		yield return new WaitForSeconds (2.25f);
		
		LightningBoltGOs[1].SetActive(true);//itself
		LightningBoltGOs[1].GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds (0.15f);
		
		LightsOfBolGO[2].GetComponent<Animator>().Play("LightinBlizzard");
		LightsOfBolGO[2].GetComponent<Animator>().gameObject.SetActive(true);
		
		StartCoroutine (Weather_Blizzard (4f));
	}




}
