/*
 * Shows a popup of special offers whose saved value is still 0, one border at a time. StartSpecial
 * and ReShowIt rebuild the list of available borders by walking SpecialOffersObscuredPrefs and
 * SpecialOfferBorders together by index, then show the first border. SwapLeft and SwapRight cycle
 * through that list and wrap around at either end. When no offer is available, the object switches
 * itself off.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class SpecialOfferPopup : MonoBehaviour {


	public GameObject BorderGameObject;
	public int PopupInt;

	public GameObject BtnLeftGO;
	public GameObject BtnRightGO;

	public GameObject ALlSpecialOfferGOBorder;

	public List<GameObject> SpecialOfferBorders = new List<GameObject> ();
	/// <summary>
	/// Paired by index with SpecialOfferBorders, which must be at least as long as this list.
	/// </summary>
	public List<string> SpecialOffersObscuredPrefs = new List<string>();

	/// <summary>
	/// Holds 1, 2, 3 and so on, one per available offer; only its Count is read, as the number of
	/// offers to cycle through.
	/// </summary>
	public List<int> AvaibleSpecialOffersID = new List<int>();
	public List<GameObject> NewAvaibleSpecialOfferBorders = new List<GameObject> ();

	public int SwipeInt;

	public void StartSpecial(){
		// Clearing both lists first keeps repeated calls from stacking duplicate entries.
		NewAvaibleSpecialOfferBorders.Clear ();
		AvaibleSpecialOffersID.Clear ();

		PopupInt = 0;
		for (int i = 0; i < SpecialOffersObscuredPrefs.Count; i++) {
			if(ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[i]) == 0){
				NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[i]);
				PopupInt++;
				AvaibleSpecialOffersID.Add(PopupInt);
			}
		}

		//START
		if(PopupInt > 0){
			ALlSpecialOfferGOBorder.SetActive(true);
			//KEEP IN MIND THIS ONE NOT REPLACED
			NewAvaibleSpecialOfferBorders[0].SetActive(true);
		}else{
			//Deavtivate me
			gameObject.SetActive(false);
		}
	}

	void Start(){
		
		//Count AVAIBLE Offers
		for (int i = 0; i < SpecialOffersObscuredPrefs.Count; i++) {
			if(ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[i]) == 0){
				PopupInt++;
			}
		}
		
		//START
		if(PopupInt > 0){
		}else{
			//Deavtivate me
			gameObject.SetActive(false);
		}
	}

	void OnApplicationExit(){
		//Reset it do default pop
		ObscuredPrefs.SetInt("SpecialOfferBorder",0);
	}


	public void ReShowIt(){



		//DeavtivateOLD ONES
		for (int i = 0; i < SpecialOfferBorders.Count; i++) {
			// Hiding every border first leaves only the one shown below visible.
			SpecialOfferBorders[i].SetActive(false);
		}

		NewAvaibleSpecialOfferBorders.Clear ();
		AvaibleSpecialOffersID.Clear ();

		//Count 
		PopupInt = 0;
		for (int i = 0; i < SpecialOffersObscuredPrefs.Count; i++) {
			if(ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[i]) == 0){
				NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[i]);
				PopupInt++;
				AvaibleSpecialOffersID.Add(PopupInt);
			}
		}
		
		//START
		if(PopupInt > 0){
			int LastShown = ObscuredPrefs.GetInt("SpecialOfferBorder");
			NewAvaibleSpecialOfferBorders[0].SetActive(true);
			// Stores 1 under the saved key once an offer is shown; OnApplicationExit writes it
			// back to 0.
			ObscuredPrefs.SetInt("SpecialOfferBorder",1);
		}else{
			//Deavtivate Border
			BorderGameObject.SetActive(false);
			//Deavtivate me
			gameObject.SetActive(false);
		}


		//If avaible less or euqal than 1 then no swap
		if(AvaibleSpecialOffersID.Count <= 1){
			BtnLeftGO.SetActive(false);
			BtnRightGO.SetActive(false);
		}
		if(AvaibleSpecialOffersID.Count == 0){
			ALlSpecialOfferGOBorder.SetActive(false);
		}


	}

	public void SwapRight(){
		//MAke sure avaible atleast over 2
		if(AvaibleSpecialOffersID.Count > 1){
			SwipeInt++;
			// Wraps past the end: with 3 offers, index 2 steps to 3, which exceeds 2, so it
			// restarts at 0.
			if(SwipeInt > AvaibleSpecialOffersID.Count - 1){
				SwipeInt = 0;
			}
			//Deavitdave the borders only one
			for (int i = 0; i < NewAvaibleSpecialOfferBorders.Count; i++) {
				NewAvaibleSpecialOfferBorders[i].SetActive(false);
			}
			//Show new one
			NewAvaibleSpecialOfferBorders[SwipeInt].SetActive(true);
		}
	}
	
	public void SwapLeft(){
		//MAke sure avaible atleast over 2
		if(AvaibleSpecialOffersID.Count > 1){
			SwipeInt--;
			// With 3 offers, index 0 steps to -1 and wraps to the last index, 2.
			if(SwipeInt < 0){
				SwipeInt = AvaibleSpecialOffersID.Count - 1;
			}
			//Deavitdave the borders only one
			for (int i = 0; i < NewAvaibleSpecialOfferBorders.Count; i++) {
				NewAvaibleSpecialOfferBorders[i].SetActive(false);
			}
			//Show new one
			NewAvaibleSpecialOfferBorders[SwipeInt].SetActive(true);
		}
	}
}
