using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class StartScene : MonoBehaviour {

	//Start 
	public Image StartCounterImage;
	public Sprite[] StartImages;
	//Audio Source
	//Sounds
	public AudioClip BeepSound1;
	public AudioClip GoSound;
	
	//Players GO and shadows


	public List<GameObject> AllAvaibleChars = new List<GameObject>();

	public GameObject PlayerGO;

	public GameObject MainCamGO;


	public GameObject[] DestroyGO;

	//GameLogic
	public GameObject GameLogicGO;

	//Destroy shadows
	public GameObject[] DestroyShadow;

	public bool TutorialBool;

	public GameObject IngameCamGO;


	

	void Awake(){

		//From Awake / Menue scene  --> to this scene

		//Check if tutorial yes or NO
		if (!TutorialBool) {


			//First lets get the game mode
			int GameMode = ObscuredPrefs.GetInt("GameMode");

				//100 is talimit, character dont change
			if(GameMode != 100){
				int YourPlayerInt = ObscuredPrefs.GetInt("YourPlayer");
				if(YourPlayerInt <= 1){
					//YPUR PLAYER
					PlayerGO = AllAvaibleChars[YourPlayerInt];
					
					//lest deavitvate shadow
					if(YourPlayerInt == 0){
						//Shadow but 1
						Destroy(DestroyShadow[1]);
					}
					if(YourPlayerInt == 1){
						//shadow but 0
						Destroy(DestroyShadow[0]);
					}
				}else{
					//default char
					PlayerGO = AllAvaibleChars[0];					
					Destroy(DestroyShadow[1]);
				}
		}


			//Lets activate animation
			int NoStartBanner = 	ObscuredPrefs.GetInt("NoStartBanner");
			if (NoStartBanner == 0) {			
				//Start start animaton of game object
				MainCamGO.GetComponent<Animator> ().Play ("FirstCam");
				PlayerGO.GetComponent<Animator> ().Play ("StartIdle");
			}
		}

		
		
	}

	public void StartGame(){
		
		
		PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		StartCoroutine(WaitAndPrint(1f));
		StartCounterImage.gameObject.SetActive(true);
		
		
		//Deactivate main now
		MainCamGO.SetActive(false);
		
		
		//Activate ingame now + animation
		IngameCamGO.SetActive(true);
		IngameCamGO.GetComponent<Animator>().Play("MainCamAnimation");

		IngameCamGO.GetComponent<Animator>().enabled = true;
		
		//set score to null in the beginning --> just fot sure
		GameLogicGO.GetComponent<StartScript>().ScoreInt = 0;

		//Deavitave start button
		GameLogicGO.GetComponent<StartScript>().StartBtnGO.SetActive(false);
	}

	//Start counter in the beginning
	IEnumerator WaitAndPrint(float waitTime) {


		for (int i = 0; i < DestroyGO.Length; i++) {
			if(DestroyGO[i]){
				DestroyGO[i].SetActive(true);
			}
		}
		yield return new WaitForSeconds(0.25f);
		
		int NoStartBanner = 	ObscuredPrefs.GetInt("NoStartBanner");
		
		//We can skip animation if in options deactivated
		if(NoStartBanner == 1){
			PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		}
		GameLogicGO.GetComponent<StartScript>().PositionPlayer ();


		
		//Show 3
		StartCounterImage.sprite = StartImages[0];

		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1);
		
		yield return new WaitForSeconds(waitTime - 0.25f);
		
		//Show 2
		StartCounterImage.sprite = StartImages[1];
		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1);
		
		yield return new WaitForSeconds(waitTime);
		
		//Last
		StartCounterImage.sprite = StartImages[2];
		
		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1);
		
		PlayerGO.GetComponent<Animator>().SetBool("StartBool",true);
		
		yield return new WaitForSeconds(waitTime);

		GetComponent<AudioSource>().PlayOneShot(GoSound,1);

		StartCounterImage.gameObject.SetActive(false);
		
		//We dont need the animation, we just need cam
		MainCamGO.GetComponent<Animator>().enabled = false;

		GameLogicGO.GetComponent<StartScript>().StartGame2();
		
	}
	

	
}
