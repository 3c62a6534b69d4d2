/*
 * Animates a gold reward counter. Each CalcGold call adds a tenth of the entry fee to a running
 * total, shows it in the text and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class addGold : MonoBehaviour {

	public GameObject GoldTextGO;
	public bool StartCalcBool;
	int EntyFeeGold;
	int TotalGOld;
	public int Counter;

	public void ADDGOLD() {
		// Forwards to the addGold on GoldTextGO. That component's Start reads the fee only if its
		// StartCalcBool is set.
		GoldTextGO.GetComponent<addGold> ().CalcGold ();
	}

	void Start(){
		if (StartCalcBool == true) {
			EntyFeeGold = ObscuredPrefs.GetInt ("EntyFee");	
			EntyFeeGold = EntyFeeGold / 10;
			if (EntyFeeGold < 1) {
				EntyFeeGold = 1;
			}
		}
	}

	public void CalcGold(){
		if (EntyFeeGold != 1) {
			Counter++;
			TotalGOld = TotalGOld + EntyFeeGold;
			// On the 19th call, totals inside these bands snap to round values. A fee of 25 gives
			// 2 per call, 38 after 19 calls, shown as 50. A share of exactly 1 skips counting and
			// shows 10.
			if (TotalGOld >= 9 && TotalGOld < 20 && Counter == 19) {
				TotalGOld = 10;
			}
			if (TotalGOld > 20 && TotalGOld < 60 && Counter == 19) {
				TotalGOld = 50;
			}
			if (TotalGOld > 170 && TotalGOld < 300 && Counter == 19) {
				TotalGOld = 200;
			}
			if (TotalGOld > 400 && Counter == 19) {
				TotalGOld = 500;
			}
		} else {
			TotalGOld = 10;
		}
		GoldTextGO.GetComponent <Text> ().text = TotalGOld.ToString ();
		GetComponent<PlaySingleSound> ().PlaySound ();
	}
}
