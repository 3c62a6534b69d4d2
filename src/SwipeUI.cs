using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

//This Script does the Mouse Swipe input for the User Interface.
public class SwipeUI : MonoBehaviour {

	public Vector2 startPos;//StartPosition value of the swipe beginning.
	public Vector2 EndPos;//End Position of the swipe end.

	public Vector2 direction;//Direction vector value.
	public bool directionChosen;//Bool for the direction vector.

	private bool EndBool;

	private float swipeminlengthX;//The swipe min length to return a right input.
	private float swipeminlengthY;//The swipe min length to return a right input.

	private float SwipeXLength;//Calculated swipe length in X.
	private float SwipeYLength;//Calculated swipe length in Y.

	public Animator UIAnim;

	private int SwipeCounter;

	public GameObject MultiPlayerGO;

	public GameObject SoundGO;
	
	//Inputs are im False-State.
	public bool NoInputsBool;

	public GameObject SearchingBorder;

	public GameObject RelogGO;

	public GameObject NotEnoughGoldGO;


	// Use this for initialization
	void Start () {

		// The minimum swipe is 1% of screen width, e.g. 10.8 pixels at 1080 wide.
		swipeminlengthX = Screen.width / 100f;//Width of the device divided by 100.
		swipeminlengthY = Screen.width / 100f;//Width of the device divided by 100.

		//Start Counter 0
		SwipeCounter = 0;

	}
	
	public void StopUI(){
		NoInputsBool = true;
	}

	public void StartUI(){
		NoInputsBool = false;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Gold is compared with the stored "Gold" value but is not deducted here.
	/// </summary>
	public void StartMultiPlayer(int NeededGold){

		//Just Calculating
		if(NeededGold <= ObscuredPrefs.GetInt("Gold")){

			if(MultiPlayerGO.GetComponent<Ingame_Login>().LoggedIN == true){
				//Activate Searching Border to let the Player know the Game is searching for an opponent.
				SearchingBorder.SetActive(true);
				// Clears any pending swipe end so an old touch is not read as a swipe when input
				// resumes.
				EndBool = false;
				//Call Function StopUI() to make sure the UI no more reacts to any more inputs.
				StopUI();
				//Play UI Accept/OK Sound.
				SoundGO.GetComponent<PlaySingleSound>().PlaySound();
				//Function to start the Quickmatch.
				MultiPlayerGO.GetComponent<MultiPlayer_Start>().StartQuickmatch();
				//Call the ShowGameObject Script to show the 3D Object of the UI Display again.
				gameObject.GetComponent<ShowGameObject>().Show();
				//Go GUI to Main Ui
				gameObject.SetActive(false);
			}else{
				RelogGO.SetActive(true);
				GetComponent<PlaySingleSound>().PlaySound();
			}
		}else{
			NotEnoughGoldGO.SetActive (true);
			GetComponent<PlaySingleSound>().PlaySound();
		}

	
	}

	// Update is called once per frame
	void Update () {

		if(NoInputsBool == false){

			//Check if finger is touching the screen
			if(Input.touchCount > 0){

				//"touch" is set to select the first touch on the screen
				Touch touch = Input.GetTouch(0);

				// Only the first touch is read, and startPos keeps its value between touches.
				switch(touch.phase){

				case TouchPhase.Began:
					startPos = touch.position;
					directionChosen = false;
					EndBool = false;

					break;

				case TouchPhase.Moved:
					direction = touch.position - startPos;
					
					directionChosen = true;
					
					break;

				case TouchPhase.Ended:

					EndPos = touch.position;

					SwipeXLength = EndPos.x - startPos.x;

					if(SwipeXLength < 0){
						SwipeXLength = SwipeXLength * -1;
					}


					SwipeYLength = EndPos.y - startPos.y;

					if(SwipeYLength < 0){
						SwipeYLength = SwipeYLength * -1;
					}


					EndBool = true;

					break;
				}
			
			}

			//Check if the start vector is on the lower ui part
			Rect UIRect1 = new Rect(0f, 0f, Screen.width, Screen.height / 4f);

			//Check if the start vector is on the top ui part
			Rect UIRect2 = new Rect(0f, (Screen.height - (Screen.height / 4f)), Screen.width, Screen.height / 3.5f);
			
			// Swipes that start in the bottom quarter or the top quarter of the screen are
			// ignored.
			if(UIRect1.Contains(new Vector2(startPos.x, startPos.y), true)){

			}else if(UIRect2.Contains(new Vector2(startPos.x, startPos.y), true)){

			}else{

				// A swipe counts only after the touch has both moved and ended.
				if(directionChosen == true && EndBool == true){

					// After normalizing, x beyond ±0.9 with |y| under 0.45 means within about 26
					// degrees of horizontal.
					direction.Normalize();

					//Left is left!
					if(direction.x < -0.9f && direction.y < 0.45f && direction.y > -0.45f && SwipeXLength > swipeminlengthX){

						// SwipeCounter is clamped to 0..3. At 3, another left swipe replays
						// "Swipe3_4" and calls Game_Mode_Right again.
						SwipeCounter++;

						if(SwipeCounter > 3){
							SwipeCounter = 3;
						}


						if(SwipeCounter == 1){
							UIAnim.Play("Swipe1_2");
							MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Right();
						}

						if(SwipeCounter == 2){
							UIAnim.Play("Swipe2_3");
							MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Right();
						}

						if(SwipeCounter == 3){
							UIAnim.Play("Swipe3_4");
							MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Right();
						}

					}

					//Right is right!
					if(direction.x > 0.9f && direction.y < 0.45f && direction.y > -0.45f && SwipeXLength > swipeminlengthX){

						// At 0, another right swipe likewise replays "Swipe2_1" and calls
						// Game_Mode_Left again.
						SwipeCounter--;

						if(SwipeCounter < 0){
							SwipeCounter = 0;
						}

						if(SwipeCounter == 0){
							UIAnim.Play("Swipe2_1");
							MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Left();
						}

						if(SwipeCounter == 1){
							UIAnim.Play("Swipe3_2");
							MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Left();
						}
						
						if(SwipeCounter == 2){
							UIAnim.Play("Swipe4_3");
							MultiPlayerGO.GetComponent<MultiPlayer_Modes>().Game_Mode_Left();
						}

					}
					
					// Reset so the same ended touch is not applied again on the next frame.
					if(EndBool == true){
						EndBool = false;
						directionChosen = false;
					}
				}

			}
		}




	}//End of Update() Function

}//End of SwipeUI Class
