/*
 * Syncs the player's saved progress with a remote server, keyed by the device's Android ID. On a
 * fresh install it posts the progress to an insert endpoint, then downloads the server's copy and
 * writes each listed key back into ObscuredPrefs; on later runs it only posts an update. Progress
 * travels as a slash-separated string of key/value pairs built from PlayerPrefStrings. When
 * FullVersionNotSoFastBool is true every network step is skipped, and with FullVersionBool set the
 * download also grants a bonus and re-uploads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class AndroidID : MonoBehaviour {

	public string ServerAddress = "http://203.0.113.10";
	public bool FullVersionBool;
	public GameObject FullVersionGO;

	private string android_id;
	public bool FullVersionNotSoFastBool;

	/// <summary>
	/// Starts null, which string concatenation treats as empty; only the full-version branch of
	/// DownloadFunc clears it before rebuilding.
	/// </summary>
	private string PlayerProgress;
	/// <summary>
	/// Keys whose integer values are uploaded, and the only keys a download is allowed to
	/// overwrite.
	/// </summary>
	public List<string> PlayerPrefStrings = new List<string>();
	void Awake () {

		if (FullVersionNotSoFastBool == false) {
			AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject> ("getContentResolver");
			AndroidJavaClass secure = new AndroidJavaClass ("android.provider.Settings$Secure");
			android_id = secure.CallStatic<string> ("getString", contentResolver, "android_id");

			// An unset flag reads 0, so a fresh install registers; the flag is set as soon as
			// FirstTime starts its request, not after the server answers.
			if (ObscuredPrefs.GetInt ("FirstTimeUpload") == 0) {
				FirstTime ();
				ObscuredPrefs.SetInt ("FirstTimeUpload", 1);
			}
			else {
		
				for (int i = 0; i < PlayerPrefStrings.Count; i++) {
				
					// Each key adds "key/value/", so Gold=50 and Level=3 give "Gold/50/Level/3/".
					PlayerProgress += PlayerPrefStrings [i] + "/" + ObscuredPrefs.GetInt (PlayerPrefStrings [i]) + "/";	
				
				}
			
				Debug.Log ("PlayerProgres: " + PlayerProgress);

				WWWForm form = new WWWForm ();
				form.AddField ("DeviceID", android_id);
				form.AddField ("GameProgress", PlayerProgress);
				WWW w = new WWW (ServerAddress + "/UpdateBSS.php", form);
				StartCoroutine (Update (w));
				Debug.Log ("UpdateTable");
			
			}
		}
	}


	public void FirstTime () {
	
		if (FullVersionNotSoFastBool == false) {
		
			for (int i = 0; i < PlayerPrefStrings.Count; i++) {
			
				PlayerProgress += PlayerPrefStrings [i] + "/" + ObscuredPrefs.GetInt (PlayerPrefStrings [i]) + "/";		
			
			}

			Debug.Log ("PlayerProgres: " + PlayerProgress);

			WWWForm form = new WWWForm ();
			form.AddField ("DeviceID", android_id);
			form.AddField ("GameProgress", PlayerProgress);
			WWW w = new WWW (ServerAddress + "/InsertBSS.php", form);
			StartCoroutine (Register (w));
		
		}
		
	}
		
	/// <summary>
	/// Only waits for the request to finish; the response is never read.
	/// </summary>
	IEnumerator Update (WWW w) {
	
		if (FullVersionNotSoFastBool == false) {

			yield return w;
		}
	}

	IEnumerator Register (WWW w) {

		if (FullVersionNotSoFastBool == false) {

			yield return w;

			// Only a request without error goes on to fetch the server's stored progress.
			if (w.error == null) {

				string vergleich = w.text;

				Debug.Log (vergleich);
				if (w.isDone) {
				
					WWWForm form2 = new WWWForm ();
					form2.AddField ("DeviceID", android_id);

					WWW w2 = new WWW (ServerAddress + "/DownloadBSS.php", form2);
					StartCoroutine (DownloadFunc (w2));
					Debug.Log ("Downloading");
				}

			} 
		}
	}

	string PlayerDLString;
	private string successLogin;
	private string PlayerPrefsString;
	private string PlayerPrefsValue;
	private string successLogin1;
	private int counter;
	string vergleich;
	IEnumerator DownloadFunc (WWW w2) {

		if (FullVersionNotSoFastBool == false) {

			yield return w2;

			if (w2.error == null) {
			
				PlayerDLString = w2.text;
				
			}

			// Walks the response one character at a time, and each '/' closes a field that
			// alternates between key and value. For "Gold/50/" the first slash yields key "Gold";
			// at the second, the buffer "Gold/50/" loses its slashes and the key, leaving "50".
			for (int i = 0; i < PlayerDLString.Length; i++) {
			
				successLogin1 += PlayerDLString [i];

				if (PlayerDLString [i] == '/') {
				

					counter = counter + 1;

					if (counter == 1) {
					
						PlayerPrefsString = successLogin1;
						PlayerPrefsString = PlayerPrefsString.Replace ("/", string.Empty);
					
					}

					if (counter == 2) {

						PlayerPrefsValue = successLogin1;
						PlayerPrefsValue = PlayerPrefsValue.Replace ("/", string.Empty);
						PlayerPrefsValue = PlayerPrefsValue.Replace (PlayerPrefsString, string.Empty);


						int ValueInt;
						// A value that fails to parse becomes 0 and is still stored.
						int.TryParse (PlayerPrefsValue, out ValueInt);

						Debug.Log(PlayerPrefsString + " " + ValueInt);

						// Keys not listed in PlayerPrefStrings are parsed but discarded.
						if (PlayerPrefStrings.Contains (PlayerPrefsString)) {
							ObscuredPrefs.SetInt (PlayerPrefsString, ValueInt);
						}

						// Resetting both lets the next pair start from an empty buffer.
						counter = 0;
						successLogin1 = string.Empty;

					}

				}

			}

			if (w2.isDone && FullVersionBool == true) {
			
				FullVersionGO.SetActive(true);

				int ProVersionInt = ObscuredPrefs.GetInt ("ProVersionBool");

				// While "ProVersionBool" reads 0, the full version adds 200 gold, sets
				// Cloth19Store and NoCommercial, then uploads progress rebuilt from empty so the
				// server receives the new values.
				if (ProVersionInt == 0) {

					int getGold = ObscuredPrefs.GetInt ("Gold");

					getGold += 200;

					ObscuredPrefs.SetInt ("Gold", getGold);

					ObscuredPrefs.SetInt ("Cloth19Store" , 1);
					ObscuredPrefs.SetInt ("NoCommercial" , 1);

					PlayerProgress = string.Empty;

				
					for (int i = 0; i < PlayerPrefStrings.Count; i++) {
					
						PlayerProgress += PlayerPrefStrings [i] + "/" + ObscuredPrefs.GetInt (PlayerPrefStrings [i]) + "/";		
					
					}

					Debug.Log ("PlayerProgres: " + PlayerProgress);

					WWWForm form1 = new WWWForm ();
					form1.AddField ("DeviceID", android_id);
					form1.AddField ("GameProgress", PlayerProgress);
					WWW w1 = new WWW (ServerAddress + "/UpdateBSS.php", form1);
					StartCoroutine (Update (w1));

					Debug.Log ("UpdateTable");

				}

			}

		}
	}
}
