/*
 * Deletes all saved ObscuredPrefs, then seeds gold, experience and the NoCommercial flag with
 * fixed values.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class resetall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void ResetAll() {
		ObscuredPrefs.DeleteAll ();
		ObscuredPrefs.SetInt ("Gold", 40000);
		ObscuredPrefs.SetInt ("Experience", 100000);
		ObscuredPrefs.SetInt ("NoCommercial",1);
	}
}
