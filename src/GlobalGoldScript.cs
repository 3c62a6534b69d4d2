/*
 * Shows the saved gold in a Text; CalcGold subtracts a price, saves the new total and updates the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalGoldScript : MonoBehaviour {

	void Start () {
		GetComponent<Text> ().text = ObscuredPrefs.GetInt ("Gold").ToString ();
	}

	public void CalcGold (int Price) {
		int Gold = ObscuredPrefs.GetInt ("Gold") - Price;
		ObscuredPrefs.SetInt ("Gold", Gold);
		GetComponent<Text> ().text = Gold.ToString ();
	}
}
