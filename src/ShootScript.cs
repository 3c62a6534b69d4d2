/*
 * Runs the kicker's shot cycle. Shoot starts the kicker's shoot animation, and RealShoot turns the
 * swipe's speed and height plus the saved power into launch values for projectileTargeter.
 * StartNewBall returns the ball, kicker, keeper, targets, obstacles and wind to their places for
 * the next try. While StartTimerBool is set, Update slows time as the ball nears TargetGO2 and
 * calls StartNewBall once timer passes Ball_Max_Timer. Start fills PlayerGO, PlayerAnimC and
 * PowerOfShoot, and the other methods rely on it having run.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using RootMotion.FinalIK;

public class ShootScript : MonoBehaviour {

	int numOfTrajectoryPoints = 30;

	public StartScript StartScript_Script;
	
	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	
	public List<GameObject> trajectoryPoints = new List<GameObject>();
	public GameObject[] TargetPos;
	public float Speed ; 

	public GameObject Ball;
	public Vector3 StartPos;
	int GameMode;
	public projectileTargeter ProjecTileTarget;
	public MouseSwipe MouseSwipeScript;
	Animator PlayerAnimC;

	float PowerOfShoot;
	public bool TutorialBool;

	bool SlowMotionBool;

	GameObject TargetedGO;
	public GameObject PlayerGO;
	public bool LeftBool;

	public float SpeedBonus;

	public GameObject VisualBallGO;
	public GameObject WindGO;
	float SpeedF;
	public GameObject CamGO;

	public float SwipeBonusSpeed;
	public float SwipeBonusHeight;

	public GameObject ParticleGO;

	public GameObject SphereInstantiateGO;

	public bool startTimer;
	public float timer;

	public GameObject BallGO;
	public GameObject TargetGO2;

	public bool ChallangeRandomizeBool;

	public GameObject GoalTriggerGO;
	public GameObject RandomSpawnGO;
	public GameObject GoalKeeperGO;
	public GameObject PlayerBallGO;
	public GameObject AreasGO;
	public bool ActivateMovableTargetBool;
	public bool PowerShotBool;


	public GameObject GlowGameObject;

	public GameObject MainTargetGO;
	public GameObject MovableGO;

	void Start(){

		//Check Player Nr
		int YourPlayerInt = ObscuredPrefs.GetInt("YourPlayer");
		// Saved choices 0 and 1 index the character list directly; any value above 1 falls back to
		// the first character.
		if(YourPlayerInt <= 1){
			PlayerGO = AllAvaibleChars[YourPlayerInt];
		}else{
			//default char
			PlayerGO = AllAvaibleChars[0];
		}


		//Check gamemode first
		GameMode = ObscuredPrefs.GetInt("GameMode");
		//Store Ball start pos
		StartPos = Ball.transform.position;




		PlayerAnimC = PlayerGO.GetComponent<Animator>();



		//get total power
		PowerOfShoot = ObscuredPrefs.GetInt("TotalPOWER");
		// Scales the saved total power into a bonus: a stored 100 becomes 1.3, which RealShoot
		// adds to launch speed and, times 0.035, to animation speed.
		PowerOfShoot = 0.013f * PowerOfShoot;


	}

	bool NoDistanceCheckBool;

	public void RematchFunc(){
	}



	public void Shoot(){

		PlayerGO.GetComponent<PlayerScript>().StartShootAnimation();
	}

	public void RealShoot(){
		if (ParticleGO) {
			ParticleGO.SetActive(true);
			ParticleGO.GetComponent<ParticleSystem>().Play();
		}

		MouseSwipeScript.ShootStartedBool = true;
		StartScript_Script.Shoots_Started++;
		StartScript_Script.TotalShootsStarted++;

		SlowMotionBool = true;


		//Calculate full shoot ---> swipe speed + swipe heigt
		SpeedF = 15f + (MouseSwipeScript.SwipeSpeed * SwipeBonusSpeed) + PowerOfShoot; //add as well power

		//REAL CALCULATIOn
		float Height  = (3.5f) + (MouseSwipeScript.SwipeHeight * SwipeBonusHeight) - (MouseSwipeScript.SwipeSpeed * SwipeBonusSpeed)* 0.9f;

		// Worked example with power 1.3, a swipe speed term of 5 and a swipe height term of 4:
		// SpeedF is 15+5+1.3 = 21.3, Height is 3.5+4-5*0.9 = 3.0, and the animator speed is
		// 1+0.0455.
		float BonusSpeed = 0.035f * PowerOfShoot;
		PlayerAnimC.SetFloat("Speed", 1+BonusSpeed); //GM speed

		//Power Shoot = X times speed + 1
		if(PowerShotBool){
			PlayerAnimC.SetFloat("Speed", 1.25f+BonusSpeed); //GM speed
			// A power shot multiplies speed by 1.5 and divides height by 1.5, turning the example
			// into 31.95 and 2.0; clearing the flag limits the boost to this shot.
			SpeedF = SpeedF * 1.5f;			
			Height = Height / 1.5f;

			PowerShotBool = false;
		}


		ProjecTileTarget.initialVelocity = SpeedF;
		ProjecTileTarget.AngleSwipeHeight = Height;

		VisualBallGO.GetComponent<Animator>().Play("BallAnimation");
		ProjecTileTarget.getBearing2();

		//Lets follow our ball
		//activate follow ballbool
		CamGO.GetComponent<ReplayCams>().FollowBool = true;


		Ball.GetComponent<TrailRenderer>().time = 0.5f;
		Ball.GetComponent<TrailRenderer>().enabled = true;
	}

	public void ResetGame2(){
		//Reset Time in any case
		Time.timeScale = 1f;



		
		// The ball is made kinematic and stilled, and its trail is cleared, before the move to
		// StartPos. This keeps the jump back from drawing a streak or carrying old motion; physics
		// and trail are switched back on afterwards.
		Ball.transform.eulerAngles = Vector3.zero;
		Ball.GetComponent<Rigidbody>().isKinematic = true;
		Ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		//Reset
		Ball.GetComponent<TrailRenderer>().enabled = false;
		Ball.GetComponent<TrailRenderer>().time = 0;



		Ball.transform.position = StartPos;

		Ball.GetComponent<TrailRenderer>().enabled = true;
		Ball.GetComponent<TrailRenderer>().time = 0.6f;

		Ball.GetComponent<Rigidbody>().isKinematic = false;
		
		// Clearing both flags and the timer stops Update from counting toward Ball_Max_Timer.
		startTimer = false;
		StartTimerBool = false;
		timer = 0f;
		
		
		//Reset replay
		CamGO.GetComponent<ReplayCams>().ResetCam();
		CamGO.GetComponent<ReplayCams>().FollowBool = false;
		Time.timeScale = 1f;
		
		//visual ball
		VisualBallGO.GetComponent<Animator>().Play("NoAnimation");
	}

	public void StartNewBall(){
			

		ProjecTileTarget.CalcOnce = false;
		ProjecTileTarget.FinalTargetP.SetActive(false);
		
		//Deactivate any goal collider
		BallGO.GetComponent<HitScript>().HitCounterInt = 0;

		MouseSwipeScript.ShootStartedBool = false;

		//activate glow
		if(PowerShotBool){
			PlayerGO.GetComponent<ShootSoundScript>().PowerShotBool = true;
			
			ProjecTileTarget.PowerShotBool2 = true;
			GlowGameObject.SetActive(true);
	
		}else{
			PlayerGO.GetComponent<ShootSoundScript>().PowerShotBool = false;
			GlowGameObject.SetActive(false);
			
			ProjecTileTarget.PowerShotBool2 = false;
		}

		//activate movable target
		if(ActivateMovableTargetBool){
			MovableGO.GetComponent<MultiplierScript>().CreateRandomMultiplier(); //active movable targetbool
			ActivateMovableTargetBool = false;
		}else{
			
			MainTargetGO.SetActive(false);
		}




		//ResetBall target
		StartScript_Script.ExtraPoint = 1;
		
		StartTimerBool = false;
		
		
		StartScript_Script.ResetGoal();


				
		//Goalkeeper stuff
		GoalKeeperGO.GetComponent<BipedIK>().enabled = false;
		GoalKeeperGO.GetComponent<Animator>().Play("Idle");


		//Show our areas
		AreasGO.SetActive(true);


		//start pos player
		BallGO.transform.localPosition = new Vector3(0.497f, 0.124f, 0.77f);
		PlayerGO.transform.localPosition = new Vector3(0.1921369f, 0f, -1.618881f);
		PlayerGO.transform.LookAt(TargetGO2.transform.position);

		//Reactivate Goal Trigger
		GoalTriggerGO.SetActive(true);
		
		
	
		
		StartScript_Script.CalcShootHitted();
		
		Time.timeScale = 1f;
		
		startTimer = false;
		StartTimerBool = false;
		timer = 0f;
		
		
		//Reset replay
		CamGO.GetComponent<ReplayCams>().ResetCam();
		CamGO.GetComponent<ReplayCams>().FollowBool = false;
		
		//visual ball
		VisualBallGO.GetComponent<Animator>().Play("NoAnimation");

		NoDistanceCheckBool = false;

		//Random target again --> also setactive


		if(ChallangeRandomizeBool){
			GetComponent<RandomPositions>().RandomizePositions2();
			ChallangeRandomizeBool = false;
		}


		//New spawn pos
		RandomSpawnGO.GetComponent<RandomSpawnPosition>().CalcRandomSpawnPos();


		//Goal Keeper
		GoalKeeperGO.GetComponent<Animator>().enabled = false;
		GoalKeeperGO.transform.eulerAngles = Vector3.zero;

		GoalKeeperGO.GetComponent<Animator>().enabled = true;
		
		// Puts the keeper one unit from a fixed point, in the direction from the keeper toward the
		// ball, then turns it to face the kicker. For a ball straight ahead in +z this gives
		// (-1.05, 0.022, -9); if ball and keeper share a spot, normalized gives zero and the
		// keeper sits on the fixed point.
		Vector3 diff = BallGO.transform.position - GoalKeeperGO.transform.position;
		diff = diff.normalized;
		GoalKeeperGO.transform.position =  new Vector3(-1.05f, 0.022f, -10f) + diff;
		
		
		GoalKeeperGO.transform.LookAt(PlayerGO.transform.position);
		
		BallGO.transform.localPosition = new Vector3(0.497f, 0.124f, 0.77f);

		PlayerAnimC.runtimeAnimatorController = Resources.Load("New Animator Controller 1") as RuntimeAnimatorController;
		PlayerAnimC.Play("soccer_pass");
		
		GetComponent<ObsticlesScript>().CreateObsticle2();

		WindGO.GetComponent<WindScript>().ChangeDircetions();
	}

	public void StartNewBallDelay(){
		//Start new ball



		StartScript_Script.CalcShootHitted();


		// Only recalculates hits and sets NoDistanceCheckBool; unlike StartNewBall it leaves the
		// scene as it is.
		NoDistanceCheckBool = true;

	
	}


	public float Ball_Max_Timer;
	public bool StartTimerBool;

	void Update(){

		// StartNewBall and ResetGame2 both clear this flag, which stops the timer.
		if(StartTimerBool){
			timer+= Time.deltaTime;

			//Lets check distance
			if(BallGO.transform.position.z < TargetGO2.transform.position.z + 5f){
				
				//Shot reaches target zone
				
				if(TargetGO2.transform.position.z - 1.5f < BallGO.transform.position.z){
					// Slow motion applies while the ball's z lies between TargetGO2.z-1.5 and
					// TargetGO2.z+5; for a target at z -10 that is -11.5 to -5. The scale stays
					// 0.625 until StartNewBall or ResetGame2 sets it back to 1.
					Time.timeScale = 0.625f;
				}
				
			}
			
			
			// timer grows by scaled deltaTime, so slow motion stretches the wait before the
			// automatic new ball.
			if(timer > Ball_Max_Timer){
				StartNewBall();
			}
		}

	}


}
