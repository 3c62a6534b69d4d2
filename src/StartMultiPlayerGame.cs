using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class StartMultiPlayerGame : MonoBehaviour {

	//Start 
	public Image StartCounterImage;
	public Sprite[] StartImages;
	//Audio Source
	//Sounds
	public AudioClip BeepSound1;
	public AudioClip BeepSound2;
	public AudioClip BeepSound3;
	public AudioClip GoSound;

	//Players GO and shadows

	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	
	public List<GameObject> AllAvaibleChars_Player2 = new List<GameObject>();

	public GameObject PlayerGO;
	public GameObject PlayerGO2;

	public GameObject MatchMakerGO;

	public GameObject MainCamGO;

	public GameObject IngameCameraGO;

	//player 1 shadow
	public GameObject[] Player1Shadows;

	//player2 shadowd
	public GameObject[] Player2Shadows;

	//player 2
	public int getPlayer2Int;
	
	public GameObject Ingame_Border_GO;

	public void StartFirstAnimation() {
		//Animate both players
		//1)Animate Idle
		
		//Lest get player char 1
		int YourPlayerInt = ObscuredPrefs.GetInt("YourPlayer");
		if(YourPlayerInt > 1){
			//default char
			YourPlayerInt = 0;
		}

		PlayerGO = AllAvaibleChars [YourPlayerInt];

		//lest deavitvate shadow
		if(YourPlayerInt == 0){
			//Shadow but 1
			Player1Shadows[0].SetActive(true);
			Destroy(Player1Shadows[1]);
		}else{
			//shadow but 0
			Player1Shadows[1].SetActive(true);
			Destroy(Player1Shadows[0]);
		}




		//Get PLAYER 2
		getPlayer2Int = MatchMakerGO.GetComponent<Matchmaker>().CharacterInt;
		if(getPlayer2Int > 1){
			//default char
			getPlayer2Int = 0;
		}

		//ACtivate shadow
		if(getPlayer2Int == 0){
			//Shadow but 1
			Player2Shadows[0].SetActive(true);
			Destroy(Player2Shadows[1]);
		}else{
			//shadow but 0
			Player2Shadows[1].SetActive(true);
			Destroy(Player2Shadows[0]);
		}

		PlayerGO2 = AllAvaibleChars_Player2[getPlayer2Int];

		//Play first Animation MAIN CAM
		MainCamGO.GetComponent<Animator>().Play("MultiPlayerStartCam");
		PlayerGO.GetComponent<Animator>().Play("StartIdle");
		PlayerGO2.GetComponent<Animator>().Play("StartIdlePlayer2");

		
	}

	public void Start_MultiPlayer_GameNow(){

		//Actvate border borders
		Ingame_Border_GO.SetActive(true);
		
		//We have x2 player with same name
		//hide them first
		for (int i = 0; i < AllAvaibleChars_Player2.Count; i++) {
			AllAvaibleChars_Player2[i].SetActive(false);
		}

		if(getPlayer2Int == 0){
			Player2Shadows[0].SetActive(false);
		}else{
			Player2Shadows[1].SetActive(false);
		}


		PlayerGO.GetComponent<Animator>().Play("StartAnimation");
		StartCoroutine(WaitAndPrint(1f));
		StartCounterImage.gameObject.SetActive(true);
		
		
		//Deactivate main now
		MainCamGO.SetActive(false);
		
		
		//Activate ingame now + animation
		IngameCameraGO.GetComponent<Animator>().Play("MainCamAnimation");
		IngameCameraGO.SetActive(true);
		IngameCameraGO.GetComponent<Animator>().enabled = true;
		
		//set score to null in the beginning --> just fot sure
		GetComponent<StartScript>().ScoreInt = 0;
	}

	//Start counter in the beginning
	IEnumerator WaitAndPrint(float waitTime) {

		//Show 3
		StartCounterImage.sprite = StartImages[0];
		GetComponent<AudioSource>().PlayOneShot(BeepSound1,1);
		
		yield return new WaitForSeconds(waitTime);
		
		//Show 2
		StartCounterImage.sprite = StartImages[1];
		GetComponent<AudioSource>().PlayOneShot(BeepSound2,1);
		
		yield return new WaitForSeconds(waitTime);
		
		//Last
		StartCounterImage.sprite = StartImages[2];
		
		GetComponent<AudioSource>().PlayOneShot(BeepSound3,1);
		
		PlayerGO.GetComponent<Animator>().SetBool("StartBool",true);
		
		yield return new WaitForSeconds(waitTime);

		GetComponent<AudioSource>().PlayOneShot(GoSound,1);

		StartCounterImage.gameObject.SetActive(false);
		
		//We dont need the animation, we just need cam
		IngameCameraGO.GetComponent<Animator>().enabled = false;

		MatchMakerGO.GetComponent<Matchmaker>().GameStartedBool = true;

		GetComponent<StartScript>().StartGame2();
		
	}
	




}
