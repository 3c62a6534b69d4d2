/*
 * Runs a ball shop that pages through unowned balls, shows each one's texture, price, name, speed
 * and accuracy, and buys the displayed ball with gold. Start filters AllAvaibleBalls into
 * AvaibleBalls. SwipeLeft and SwipeRight move a wrapping index through that list and redraw the
 * whole panel. BuyBall removes the bought entry and redraws through the same two calls. An empty
 * list switches the panel to its all-bought state.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;


public class BuyBallScript : MonoBehaviour {


	/// <summary>
	/// Index into AvaibleBalls of the ball on display.
	/// </summary>
	public int YourBallInt;
	public Material ChangeBallMaterial;

	public Text Gold_Price_Text;
	public Text Ball_Name_Text;
	public Text Ball_Accuracy_Text;
	public Text Ball_Power_Text;
	public Text Special_Ball_Text;
	public Sprite[] Ball_Images;
	public Image SpecialImage_Headline;
	public Text YOU_GOT_ALL_BALLS;
	public List<GameObject> AllAvaibleBalls = new List<GameObject>();
	/// <summary>
	/// The balls still for sale; once any are filtered out, their positions differ from those in
	/// AllAvaibleBalls.
	/// </summary>
	public List<GameObject> AvaibleBalls = new List<GameObject>();

	public GameObject GeneralBallGO;
	public GameObject Gold_GO;
	public GameObject Global_Gold_GO;
	public GameObject NotEnoughGold_GO;
	public List<GameObject> SpecialBorders = new List<GameObject>();

	void Start () {

		YourBallInt = 0;


		// The first three balls are marked owned here, so their flags are never 0 and they never
		// enter the shop list.
		ObscuredPrefs.SetInt ("SuperBall0" , 1);
		ObscuredPrefs.SetInt ("SuperBall1" , 1); 
		ObscuredPrefs.SetInt ("SuperBall2" , 1);
		int getExperience = ObscuredPrefs.GetInt ("Experience");
		for (int i = 0; i < AllAvaibleBalls.Count; i++) {
		
			// A ball is listed only if its "SuperBall"+index flag is 0 and the player's experience
			// is below the ball's Experience value.
			if (ObscuredPrefs.GetInt ("SuperBall" + i) == 0 && getExperience < AllAvaibleBalls [i].GetComponent<SuperBall> ().Experience) {
			
				AvaibleBalls.Add (AllAvaibleBalls [i]);
			}		
		}



		ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Balls/Ball1") as Texture);

		// Right followed by left leaves the index where it began while drawing the panel. With
		// three balls the index goes 0 to 1 and back to 0; with one ball both steps wrap to 0.
		SwipeRight ();
		SwipeLeft ();

	}

	public void SwipeLeft () {

		if (AvaibleBalls.Count > 0) {
			// All borders are hidden first, so at most one is lit after the step.
			for (int i = 0; i < SpecialBorders.Count; i++) {

				SpecialBorders [i].SetActive (false);

			}


			YourBallInt = YourBallInt - 1;

			if (YourBallInt < 0) {
				YourBallInt = AvaibleBalls.Count - 1;
			}

			// SpecialBallInt 10 means no special ability. Any other value indexes both
			// SpecialBorders and Ball_Images, and the stat labels move up to make room for the
			// headline image.
			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().SpecialBallInt != 10) {

				SpecialBorders [AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().SpecialBallInt].SetActive (true);
				SpecialImage_Headline.gameObject.SetActive (true);
				SpecialImage_Headline.sprite = Ball_Images [AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().SpecialBallInt];
				Ball_Power_Text.rectTransform.localPosition = new Vector3 (145f, -158.7f, 0);
				Ball_Accuracy_Text.rectTransform.localPosition = new Vector3 (145, -120.7f, 0);

			} else {

				Ball_Power_Text.rectTransform.localPosition = new Vector3 (145f, -209.7f, 0);
				Ball_Accuracy_Text.rectTransform.localPosition = new Vector3 (145, -162.7f, 0);
				for (int i = 0; i < SpecialBorders.Count; i++) {

					SpecialBorders [i].SetActive (false);

				}

				SpecialImage_Headline.gameObject.SetActive (false);
			}


			ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Balls/" + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().TextureName) as Texture);

			Gold_Price_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price.ToString ();



			Ball_Name_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().BallName;

			Ball_Power_Text.text = "Speed: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Speed.ToString () + " %";
			Ball_Accuracy_Text.text = "Accuracy: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Prezission.ToString () + " %";



		} else {
		
			// With nothing left to buy, the preview, stats and price are hidden and the all-bought
			// text is shown.
			GeneralBallGO.SetActive (false);
			YOU_GOT_ALL_BALLS.gameObject.SetActive (true);
			SpecialImage_Headline.gameObject.SetActive (false);
			Special_Ball_Text.gameObject.SetActive (false);
			Ball_Accuracy_Text.gameObject.SetActive (false);
			Ball_Power_Text.gameObject.SetActive (false);
			Gold_GO.SetActive (false);

			for (int i = 0; i < SpecialBorders.Count; i++) {
				
				SpecialBorders [i].SetActive (false);

			}

		}
	

	}

	public void SwipeRight () {

		if (AvaibleBalls.Count > 0) {
			for (int i = 0; i < SpecialBorders.Count; i++) {

				SpecialBorders [i].SetActive (false);

			}

			YourBallInt = YourBallInt + 1;

			if (YourBallInt > AvaibleBalls.Count - 1) {
				YourBallInt = 0;
			}

			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().SpecialBallInt != 10) {

				SpecialBorders [AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().SpecialBallInt].SetActive (true);
				SpecialImage_Headline.gameObject.SetActive (true);
				SpecialImage_Headline.sprite = Ball_Images [AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().SpecialBallInt];
				Ball_Power_Text.rectTransform.localPosition = new Vector3 (145f, -158.7f, 0);
				Ball_Accuracy_Text.rectTransform.localPosition = new Vector3 (145, -120.7f, 0);
			} else {

				Ball_Power_Text.rectTransform.localPosition = new Vector3 (145f, -209.7f, 0);
				Ball_Accuracy_Text.rectTransform.localPosition = new Vector3 (145, -162.7f, 0);
				SpecialImage_Headline.gameObject.SetActive (false);
			}

			ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Balls/" + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().TextureName) as Texture);

			Gold_Price_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price.ToString ();



			Ball_Name_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().BallName;

			Ball_Power_Text.text = "Speed: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Speed.ToString () + " %";
			Ball_Accuracy_Text.text = "Accuracy: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Prezission.ToString () + " %";




		} else {

			GeneralBallGO.SetActive (false);
			YOU_GOT_ALL_BALLS.gameObject.SetActive (true);
			Special_Ball_Text.gameObject.SetActive (false);
			Ball_Accuracy_Text.gameObject.SetActive (false);
			Ball_Power_Text.gameObject.SetActive (false);
			Gold_GO.SetActive (false);
			SpecialImage_Headline.gameObject.SetActive (false);
			for (int i = 0; i < SpecialBorders.Count; i++) {

				SpecialBorders [i].SetActive (false);

			}


		}


	}

	public void BuyBall () {

		// The purchase goes ahead only when stored gold covers the price; CalcGold is then handed
		// that price.
		if (ObscuredPrefs.GetInt ("Gold") >= AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price) {

			// Ownership is stored under the ball GameObject's name, while Start reads
			// "SuperBall"+index, so the two agree only when the balls are named that way.
			ObscuredPrefs.SetInt (AvaibleBalls [YourBallInt].name, 1);

			Global_Gold_GO.GetComponent<GlobalGoldScript> ().CalcGold (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price);


			for (int i = 0; i < AllAvaibleBalls.Count; i++) {
			
				// YourCurrentBall holds an index into AllAvaibleBalls rather than a shop index, so
				// the bought ball is looked up in the full list.
				if (AllAvaibleBalls [i] == AvaibleBalls [YourBallInt]) {
				
					ObscuredPrefs.SetInt ("YourCurrentBall", i);

				}			
			}
				
			AvaibleBalls.RemoveAt (YourBallInt);

			// Redraws after the removal and keeps the index. Buying slot 1 of three leaves two
			// balls: Right turns 2 into 0, then Left turns -1 into 1, showing the ball that moved
			// into slot 1. An empty list shows the all-bought state.
			SwipeRight ();
			SwipeLeft ();

			gameObject.GetComponent<PlaySingleSound> ().PlaySound ();
		} else {
		
			NotEnoughGold_GO.SetActive (true);
		
		}
	}
}
