/*
 * On wake, switches this object's AudioListener off when the saved Sounds value is 1 and on for
 * any other value.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Sounds_OFF_ON : MonoBehaviour {

	void Awake () {
		int checkSound = ObscuredPrefs.GetInt("Sounds");
		//0 = on
		//1 = off
		if(checkSound == 1){
			GetComponent<AudioListener>().enabled = false;
		}else{
			GetComponent<AudioListener>().enabled = true;
		}
	}
	

}
