/*
 * Wraps the Unity Ads SDK so that UI buttons can show a video ad and hand out a reward when it
 * finishes. Awake initializes the SDK and starts a readiness poll, unless IngameComOn is set. Each
 * public entry point initializes again and then shows the "rewardedVideoZone" placement. Its
 * result callback then adds gold to ObscuredPrefs, loads the Training scene, grants an extra ball
 * and time through StartScript, or rolls a random gold prize that RollBorderGO displays. The
 * coroutines that wait for an ad check Advertisement.isReady once per frame.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UnityTestAd : MonoBehaviour {

	/// <summary>
	/// Shown when a gold-roll ad finishes, and hidden again by GetItemsFunc and GetGoldFunc.
	/// </summary>
	public GameObject RollBorderGO;

	/// <summary>
	/// When true, Awake skips both initialization and the readiness poll.
	/// </summary>
	public bool IngameComOn;

	/// <summary>
	/// Only IsUNityADSRDY sets this, and only to true. Nothing here resets it.
	/// </summary>
	public bool IsReadyBool;

	int NoCommercial;

	public GameObject VideoCommercialsThankYouBorder;
	public Text VideoCommercialThankYouGoldText;

	int NoCommercialInt;

	public GameObject ADSGO;
	public Text DebugLogText;

	public GameObject StartGO;

	public Text Gold_Text;
	public GameObject GlobalGoldText;

	int GetGold;

	// Use this for initialization
	void Awake () {


		// The readiness poll starts even when Advertisement.isSupported is false.
		if (IngameComOn == false) {

		if (Advertisement.isSupported) {
			Advertisement.Initialize("YOUR_GAME_ID", false);
		} else {
		}
			TestUnityIsReady();

		}
	}
	
	public void ShowShortVideoADS () {
		Advertisement.Initialize("YOUR_GAME_ID", false);
		StartCoroutine (ShowAdWhenReady ());
	}

	 /// <summary>
	 /// Yields one frame at a time until any placement is ready, then shows the default placement
	 /// with no result callback.
	 /// </summary>
	 IEnumerator ShowAdWhenReady() {
		while (!Advertisement.isReady())
			yield return null;

		Advertisement.Show();
	}
	 IEnumerator ShowRewardAdWhenReady() {
		while (!Advertisement.isReady())
			yield return null;

		Advertisement.Show("rewardedVideoZone");
	}

	public void TestUnityIsReady () {
		StartCoroutine (IsUNityADSRDY ());
	}
	
	IEnumerator IsUNityADSRDY () {
		
		while (!Advertisement.isReady()) {
			yield return null;
		}

		IsReadyBool = true;
	}

	/// <summary>
	/// Calls PlayUnityVideoAd directly rather than waiting, so if no ad is ready yet, nothing is
	/// shown.
	/// </summary>
	public void ShowRewardVideoADS () {
		Advertisement.Initialize("YOUR_GAME_ID", false);
		PlayUnityVideoAd ();
	}
	
	 IEnumerator ShowRewardVideoADSWhenRdy() {
		while (!Advertisement.isReady())
			yield return null;

		PlayUnityVideoAd ();
	}


	public void UnlockGym () {
		Advertisement.Initialize("YOUR_GAME_ID", false);
		
		StoreVideoADS ();
	}
	
	public void ShowUnityVideoIngame () {

		// A stored value other than 0 skips the in-game ad entirely.
		NoCommercial = ObscuredPrefs.GetInt ("NoCommercial");

		if (NoCommercial == 0) {
			Advertisement.Initialize("YOUR_GAME_ID", false);

			InGameVideoAds ();
		}
	}

	/// <summary>
	/// Plays the rewarded placement only if it is ready and returns false otherwise. A finished
	/// view adds gold and shows the thank-you border, while a skipped or failed view changes
	/// nothing.
	/// </summary>
	bool InGameVideoAds () {
		Advertisement.Initialize("YOUR_GAME_ID", false);

		if (Advertisement.isReady("rewardedVideoZone")) {

			bool resultBool = true;

			// pause = true asks the SDK to pause the game while the ad plays.
			Advertisement.Show("rewardedVideoZone", new ShowOptions {
				pause = true,
				resultCallback = result => {
					
					switch (result) {
					case ShowResult.Finished:
						resultBool = true;
						// Gold is read inside the callback, so the reward is added to the balance
						// as it stands when the ad ends.
						int currentGold = ObscuredPrefs.GetInt("Gold");

						// Roll in [0, 3000): below 2250 (75%) adds 25 gold, and the remaining 25%
						// adds 50.
						float getPercentProc = Random.Range(0f, 3000f);
						
						if (getPercentProc < 2250f) {
							currentGold = currentGold + 25;
							VideoCommercialThankYouGoldText.text = "25";
						}

						if (getPercentProc >= 2250f) {
							currentGold = currentGold + 50;
							VideoCommercialThankYouGoldText.text = "50";
						}

						ObscuredPrefs.SetInt("Gold", currentGold);

						VideoCommercialsThankYouBorder.SetActive(true);

						break;

					case ShowResult.Skipped:
						resultBool = false;
						break;
						
					case ShowResult.Failed:
						resultBool = false;
						break;
					}
				}
			});


			return resultBool;
			
		}
		
		return false;
		
	}

	/// <summary>
	/// On a finished view, loads the "Training" scene through the LoadLevel component on this same
	/// GameObject. A skip or failure leaves the player where they are.
	/// </summary>
	bool StoreVideoADS () {
		Advertisement.Initialize("YOUR_GAME_ID", false);

		if (Advertisement.isReady("rewardedVideoZone")) {

			bool resultBool = true;

			Advertisement.Show("rewardedVideoZone", new ShowOptions {
				pause = true,
				resultCallback = result => {
					
					switch (result) {
					case ShowResult.Finished:
						resultBool = true;
						gameObject.GetComponent<LoadLevel> ().LoadLevelFunc ("Training");

						break;
						
					case ShowResult.Skipped:
						resultBool = false;
						break;
						
					case ShowResult.Failed:
						resultBool = false;
						break;
					}
				}
			});
			
			
			return resultBool;
			
		}
		
		return false;
		
	}

	public void GoTrainFunc () {
		StartCoroutine (GOToTraining ());
	}

	/// <summary>
	/// After a 1.5 s delay, resets both training counters to 0 before loading the Training scene,
	/// so the scene starts with fresh values.
	/// </summary>
	IEnumerator GOToTraining () {

		yield return new WaitForSeconds (1.5f);

		ObscuredPrefs.SetInt ("TrainingPunchingBag", 0);
		ObscuredPrefs.SetInt ("TrainingSparring", 0);
		
		
		gameObject.GetComponent<LoadLevel> ().LoadLevelFunc ("Training");
		
	}



	/// <summary>
	/// Grants an extra ball and extra time on a finished view. On a skip or failure it calls the
	/// matching "DontGot" methods instead, so StartScript hears about every outcome.
	/// </summary>
	bool PlayUnityVideoAd () {

		Advertisement.Initialize("YOUR_GAME_ID", false);

		if (Advertisement.isReady("rewardedVideoZone")) {

			bool resultBool = true;

			Advertisement.Show("rewardedVideoZone", new ShowOptions {
				pause = true,
				resultCallback = result => {
					
					switch (result) {
					case ShowResult.Finished:
					resultBool = true;

						StartGO.GetComponent<StartScript> ().GetExtraTime ();
						StartGO.GetComponent<StartScript> ().GetExtraBall ();
					break;
						
					case ShowResult.Skipped:
					resultBool = false;
						StartGO.GetComponent<StartScript> ().DontGotExtraBall ();
						StartGO.GetComponent<StartScript> ().DontGotExtraTime ();

					break;
						
					case ShowResult.Failed:
						resultBool = false;
						StartGO.GetComponent<StartScript> ().DontGotExtraBall ();
						StartGO.GetComponent<StartScript> ().DontGotExtraTime ();

						break;
					}
				}
			});


			return resultBool;

		}

		return false;

	}


	//Gold
	///Gold
	//Gold
	public void GetItemsFunc () {
		RollBorderGO.SetActive (false);
	}
	
	IEnumerator GetItems () {
		
		yield return new WaitForSeconds (1.5f);
		
		
	}

	public void ShowRewardVideoADSGold () {

		PlayUnityVideoAdGold ();
	}
	
	IEnumerator ShowRewardVideoADSGoldWhenRdy() {
		while (!Advertisement.isReady())
			yield return null;
		
		PlayUnityVideoAdGold ();
	}

	/// <summary>
	/// Shows the rolled gold prize after a finished view. The roll decides how much gold is
	/// displayed and passed on to GlobalGoldScript.
	/// </summary>
	bool PlayUnityVideoAdGold () {
		
		Advertisement.Initialize("YOUR_GAME_ID", false);
		
		if (Advertisement.isReady("rewardedVideoZone")) {
			
			bool resultBool = true;
			
			Advertisement.Show("rewardedVideoZone", new ShowOptions {
				pause = true,
				resultCallback = result => {
					
					switch (result) {
					case ShowResult.Finished:

						resultBool = true;

						RollBorderGO.SetActive (true);


						// The bands are 2250–2750 for 50, 2750–2900 for 100, 2900–2970 for 200,
						// and above 2970 for 1000. For example, a roll of 2800 gives 100.
						float getPercentProc = Random.Range(0f, 3000f);

						//Win 25
						if (getPercentProc < 2250f) {
							GetGold = 25;
						}
						//Win 50
						if (getPercentProc >= 2250f && getPercentProc < 2750f) {
							GetGold = 50;
						}
						
						//Win 100
						if (getPercentProc >= 2750f && getPercentProc <= 2900f) {
							GetGold = 100;
						}
						
						//Win 200
						if (getPercentProc > 2900f && getPercentProc < 2970f) {
							GetGold = 200;
						}

						//Win 1000
						if (getPercentProc > 2970f) {
							GetGold = 1000;
						}




						// Shows the amount, passes it negated to CalcGold, and then plays the
						// "Gold_123" animation on the text.
						Gold_Text.text = GetGold.ToString(string.Empty);
						GlobalGoldText.GetComponent<GlobalGoldScript> ().CalcGold (-GetGold);
						
						Gold_Text.GetComponent<Animator> ().Play ("Gold_123");



						break;

					case ShowResult.Skipped:
						resultBool = false;
						break;

					case ShowResult.Failed:
						resultBool = false;
						break;
					}
				}
			});
			
			
			return resultBool;
			
		}
		
		return false;
		
	}

	public void GetGoldFunc () {
		RollBorderGO.SetActive (false);
	}




}
