using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// MouseSwipe is on only during practice steps. Steps 4, 6, 9, 12 and 14 enable it, and Steps 5, 7,
/// 10, 13 and 15 disable it again.
/// </summary>
public class TutorialScript : MonoBehaviour {


	public GameObject MainScriptsGO;

	public GameObject StartCamGO;

	public int TutorialCounterInt;

	//Border Filter Objects

	public GameObject Border1;
	public GameObject Border2;
	public GameObject Border3;
	public GameObject Border4;
	public GameObject Border5;
	public GameObject Border6;
	public GameObject Border7;
	public GameObject Border8;
	public GameObject Border9;
	public GameObject Border10;

	//Hand Animations
	public GameObject HandAnimation4;
	public GameObject HandAnimation5;
	public GameObject HandAnimation6;
	public GameObject HandAnimation7;
	public GameObject HandAnimation8;
	public GameObject HandAnimation9;
	public GameObject HandAnimation10;

	public GameObject[] TutorialWalls;

	public AudioClip YesSound;

	public AudioClip GotItSound;

	//Wall
	public GameObject Wall1GO;
	//TargetsInGoal
	public GameObject TargetsInGoalGO;
	//MovableObject
	public GameObject MovableObjectGO;
	//Border for Finish
	public GameObject FinishBorderGO;

	//LoadingScreen
	public GameObject LoadingScreen;



	/// <summary>
	/// Swipe input stays off from the start until Step4 enables it.
	/// </summary>
	void Start(){
		
		//Deactivate MouseSwipe-Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;

		StartCamGO.GetComponent<Animator>().Play("MainCamAnimation");
	}

	//Function Step 1
	public void Step1(){
		//Deactivate Border
		Border1.SetActive(false);
		//Activate Border for Step2
		Border2.SetActive(true);
	}
	//Play Yes Sound
	public void PlayYesSound(){
		
		// Needs an AudioSource on this object. PlayOneShot lets the yes and got-it sounds overlap
		// instead of cutting each other off.
		GetComponent<AudioSource>().PlayOneShot(YesSound, 1f);
	}
	//Play "You got it" Sound
	public void PlayYouGotItSound(){
		GetComponent<AudioSource>().PlayOneShot(GotItSound, 1f);
	}

	//Function Step 2
	public void Step2(){
		//Activate Border
		Border2.SetActive(true);
		//Activate Shoot Skript
		MainScriptsGO.GetComponent<ShootScript>().enabled = true;
		
		//Debug
		Debug.Log ("Step2");
	}

	//Function Step 3
	public void Step3(){
		//Activate Border
		Border3.SetActive(true);
		//Deactivate Border
		Border2.SetActive(false);
		//Debug
		Debug.Log ("Step3");
	}

	//Step 4
	public void Step4(){

		//Activate Animation Step 1
		HandAnimation4.SetActive(true);

		//Activate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = true;

		//Set Counter for Hand Animation on Step 5
		TutorialCounterInt = 4;

		//Deactivate Border
		Border3.SetActive(false);

		//Debug
		Debug.Log ("Step4");
	}

	//Step 5
	public void Step5(){
	
		//Activate Border
		Border4.SetActive(true);
		//Deactivate Hand Animation
		HandAnimation4.SetActive(false);

		//Deactivate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;

		//Play Yes Sound
		PlayYesSound();

		//Debug
		Debug.Log ("Step5");
	}

	//Step 6
	public void Step6(){

		//Set Counter for Hand Animation on Step 5
		TutorialCounterInt = 5;

		//Deactivate Border
		Border4.SetActive(false);
		//Deactivate Hand Animation
		HandAnimation4.SetActive(false);

		//Activate Hand Animation
		HandAnimation5.SetActive(true);
		
		//Activate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = true;
		
		//Debug
		Debug.Log ("Step6");

	}

	//Step 7
	public void Step7(){

		//Activate Border
		Border5.SetActive(true);
		
		//Deactivate HandAnimation5
		HandAnimation5.SetActive(false);

		//Activate Wall1GO
		Wall1GO.SetActive (true);

		//Deactivate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;

		//Play You got It Sound
		PlayYouGotItSound();

		//Debug
		Debug.Log ("Step7");
	}

	//Step 8
	public void Step8(){

		//Deactivate Border 5
		Border5.SetActive(false);

		//Activate Border 6
		Border6.SetActive(true);
		
		//Debug
		Debug.Log ("Step8");

	}

	//Step 9
	public void Step9(){

		//Deactivate Border 6
		Border6.SetActive(false);

		//Set NEW Counter for Hand Animation on Step 5
		TutorialCounterInt = 6;

		//Activate Hand Animation
		HandAnimation6.SetActive(true);
		
		//Activate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = true;
		
		//Debug
		Debug.Log ("Step9");
		
	}

	//Step 10
	public void Step10(){
		
		//Deactivate Wall1GO
		Wall1GO.SetActive(false);
		
		//Activate Border 7
		Border7.SetActive(true);
		
		//Deactivate HandAnimation6
		HandAnimation6.SetActive(false);
		
		//Deactivate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;

		//Play Yes Sound
		PlayYesSound();
		
		//Debug
		Debug.Log ("Step10");
	}

	//Step 11
	public void Step11(){

		//Deactivate Border 7
		Border7.SetActive(false);
		//Activate Border 8
		Border8.SetActive(true);

		//Debug
		Debug.Log ("Step11");

	}

	//Step 12
	public void Step12(){
		
		//Set Counter for Hand Animation on Step 5
		TutorialCounterInt = 7;
		
		//Deactivate Border
		Border8.SetActive(false);

		//Activate TargetsInGoalGO
		TargetsInGoalGO.SetActive(true);

		//Activate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = true;

		//Debug
		Debug.Log ("Step12");
	}

	//Step 13
	public void Step13(){

		//Activate Border
		Border9.SetActive(true);

		//Deactivate TargetsInGoalGO
		TargetsInGoalGO.SetActive(false);

		//Deactivate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;

		//Play Yes Sound
		PlayYesSound();
		
		//Debug
		Debug.Log ("Step13");
	}

	//Step 14
	public void Step14(){

		//Deactivate Border 9
		Border9.SetActive(false);

		//Deactivate TargetsInGoalGO
		TargetsInGoalGO.SetActive(false);

		//Setting Animation Counter to 8
		TutorialCounterInt = 8;

		//Set the MovableObject to true for the User to see.
		MovableObjectGO.SetActive(true);

		//Activating the Animation.
		MovableObjectGO.GetComponent<Animator>().Play("Animation1");

		//Activate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = true;

		//Debug
		Debug.Log ("Step14");
		
	}

	//Step 15
	public void Step15(){

		//Deactivate MovableObject
		MovableObjectGO.SetActive(false);

		//Activate Border
		Border10.SetActive(true);

		//Deactivate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;

		//Play You got It Sound
		PlayYouGotItSound();

		//Save Prefs that the Tutorial got done!
		ObscuredPrefs.SetInt ("TutorialDone", 1);
		
		//Debug
		Debug.Log ("Step15");
	}

	/// <summary>
	/// Each call adds 2000 to the stored experience, e.g. 500 becomes 2500, then marks the tutorial
	/// done and loads the main menu.
	/// </summary>
	public void FinishTutorial(){

		//Get Experience
		int tempf = ObscuredPrefs.GetInt("Experience");
		//Set Aktual Experience + Experience Bonus
		tempf = tempf + 2000;
		ObscuredPrefs.SetInt("Experience", tempf);

		//Save Prefs that the Tutorial got done!
		ObscuredPrefs.SetInt ("TutorialDone", 1);

		//Deactivate MouseSwipe Skript
		MainScriptsGO.GetComponent<MouseSwipe>().enabled = false;
		
	
		QuitTutorial();

	}

	public void QuitTutorial(){

		// Quitting also sets TutorialDone, the same as finishing, but grants no experience.
		ObscuredPrefs.SetInt ("TutorialDone", 1);

		// An unassigned or destroyed Unity object tests false, so a missing loading screen is
		// skipped.
		if (LoadingScreen) {
			LoadingScreen.SetActive(true);
		}
		
		// The time scale persists across scene loads, so it is reset to 1 here to keep a paused
		// scale out of the main menu.
		Time.timeScale = 1;
		
		// The coroutine is started by name, so the string must match StartLoading exactly. The
		// scene "MainMenu" must also be in the build.
		StartCoroutine ("StartLoading", "MainMenu");

	}

	//Loads the given level asynchronously
	IEnumerator StartLoading(string LevelName){

		//Start Task
		AsyncOperation Async1 = Application.LoadLevelAsync (LevelName);


		// Yielding the AsyncOperation resumes when loading completes, and the loop rechecks
		// isDone.
		while (!Async1.isDone) {
			yield return Async1;
		}

	}
}
