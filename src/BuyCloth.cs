/*
 * Runs a clothing shop over the items whose "ClothName"+"Store" flag is still 0, previewing each
 * item's texture, price and accuracy. SwipeLeft and SwipeRight step a wrapping index and redraw.
 * BuyClothFunc passes the price to the gold script, marks the item bought, records it as the
 * current cloth, and redraws without it.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class BuyCloth : MonoBehaviour {



	public int Cloth_Int;
	public Material ChangeBallMaterial;
	public Text Gold_Price_Text;
	public GameObject NoMoreClothesGO;
	public GameObject CLothGO;
	public GameObject TextGO;
	public Text AccuarcyText;

	public GameObject Global_Gold_GO;

	public List<GameObject> AllAvaibleCloth = new List<GameObject>();
	public List<GameObject> AvaibleCloth = new List<GameObject>();
	public List<string> YourClothes = new List<string>();
	public List<string> EarnedClothes = new List<string>();




	void Start () {

		Cloth_Int = 0;

		for (int i = 0; i < AllAvaibleCloth.Count; i++) {
		
			// An unset store flag reads 0, so an item counts as unsold until it is bought.
			if (ObscuredPrefs.GetInt (AllAvaibleCloth [i].GetComponent<ClothScript> ().ClothName + "Store") == 0) {
			
				AvaibleCloth.Add (AllAvaibleCloth [i]);

			}
		
		}
			
		if (AvaibleCloth.Count > 0) {
		
			ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Cloth/" + AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().ClothName) as Texture);
			Gold_Price_Text.text = AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().Price.ToString ();

			AccuarcyText.text = "Accuracy: " + AvaibleCloth [0].GetComponent<ClothScript> ().Accuracy.ToString () + "%";
		
		} else {
		
			NoMoreClothesGO.SetActive (true);
			Gold_Price_Text.gameObject.SetActive (false);
			CLothGO.SetActive (false);
			TextGO.SetActive (false);
		
		}

	}

	public void SwipeLeft () {

		if (AvaibleCloth.Count > 0) {
		
			Cloth_Int = Cloth_Int - 1;

			// Stepping left past 0 wraps to the last item; with four items, 0 becomes 3.
			if (Cloth_Int < 0) {
				Cloth_Int = AvaibleCloth.Count - 1;
			}

			ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Cloth/" + AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().ClothName) as Texture);
			Gold_Price_Text.text = AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().Price.ToString ();

			AccuarcyText.text = "Accuracy: " + AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().Accuracy.ToString () + "%";

		} else {
		
			NoMoreClothesGO.SetActive (true);
			Gold_Price_Text.gameObject.SetActive (false);
			CLothGO.SetActive (false);
			TextGO.SetActive (false);

		}

	}

	public void SwipeRight () {
		
		if (AvaibleCloth.Count > 0) {

			Cloth_Int = Cloth_Int + 1;

			if (Cloth_Int > AvaibleCloth.Count - 1) {
				Cloth_Int = 0;
			}

			ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Cloth/" + AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().ClothName) as Texture);
			Gold_Price_Text.text = AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().Price.ToString ();
			AccuarcyText.text = "Accuracy: " + AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().Accuracy.ToString () + "%";


		} else {
		
			NoMoreClothesGO.SetActive (true);
			Gold_Price_Text.gameObject.SetActive (false);
			CLothGO.SetActive (false);
			TextGO.SetActive (false);

		}
	
	}

	public void BuyClothFunc () {

		// Nothing happens when gold falls short.
		if (ObscuredPrefs.GetInt ("Gold") >= AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Price) {

			ObscuredPrefs.SetInt (AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().ClothName + "Store" , 1);

			Global_Gold_GO.GetComponent<GlobalGoldScript> ().CalcGold (AvaibleCloth[Cloth_Int].GetComponent<ClothScript>().Price);



			// Builds the twenty names Cloth0 to Cloth19 and keeps those whose store flag is 1,
			// including the item just bought. Reading YourClothes[i] returns the entry just added
			// only because the list starts empty, which the Clear calls below guarantee for the
			// next purchase.
			for (int i = 0; i <= 19; i++) {
			
				YourClothes.Add ("Cloth" + i);

				if (ObscuredPrefs.GetInt (YourClothes [i] + "Store") == 1) {
				
					EarnedClothes.Add (YourClothes [i]);
				
				}
			
			}

			for (int i = 0; i < EarnedClothes.Count; i++) {
			
				// Saves the bought item's position among the twenty names as "Cloth", so buying
				// Cloth7 stores 7; a ClothName outside Cloth0 to Cloth19 stores nothing.
				if (EarnedClothes [i] + "Store" == AvaibleCloth [Cloth_Int].GetComponent<ClothScript> ().ClothName + "Store") {
				
					ObscuredPrefs.SetInt ("Cloth", YourClothes.IndexOf (EarnedClothes [i]));
				
				}			
			
			}



			YourClothes.Clear ();
			EarnedClothes.Clear ();
			AvaibleCloth.RemoveAt (Cloth_Int);

			// Right then left redraws with the index kept and lands on the item that moved into
			// the bought slot, or on the last item if the bought one was last. An empty list shows
			// the sold-out state.
			SwipeRight ();
			SwipeLeft ();

			gameObject.GetComponent<PlaySingleSound> ().PlaySound ();
		
		}

	}
}
