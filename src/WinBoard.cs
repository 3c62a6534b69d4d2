/*
 * Runs the end-of-round results screen. StartWinBoard hides the high-score banner, starts the
 * reveal coroutine, and counts rounds in ObscuredPrefs so that an in-game video ad plays every
 * fifth time. The coroutine works out hit percentage and experience, then reveals each stat 0.45 s
 * apart with a cash sound. Between reveals it updates stage progress, high scores and gold in
 * ObscuredPrefs. The GameMode pref picks which stage and high-score keys are used and which gold
 * formula applies. TotalScoreInt2, TotalShotsInt and HitShotsInt are read as they stand when the
 * coroutine runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class WinBoard : MonoBehaviour {
	public GameObject GameLogicGO;
	public GameObject HightScoreGO;
	public AudioClip CashSound;
	public Text TotalPointsText;
	public Text TotalShotsText;
	public Text TotalHitsText;
	public Text PercentageText;
	public Text ExperienceText;
	public Text GoldText;
	public int TotalScoreInt2;
	public int TotalShotsInt;
	public int HitShotsInt;
	/// <summary>
	/// Set only in mode 2 when the score reaches the target, and it gates the mode 2 gold reward.
	/// Nothing in this class resets it, so once set it stays true on this instance.
	/// </summary>
	bool GotItBool;
	public GameObject CommercialGO;

	/// <summary>
	/// Assigning the clip and calling Play means each call restarts the one AudioSource rather than
	/// layering sounds.
	/// </summary>
	public void CashSoundFunc(){
		gameObject.GetComponent <AudioSource>().clip = CashSound;
		gameObject.GetComponent <AudioSource>().Play();
	}

	public void StartWinBoard() {
		// Hidden first so the banner shows only when a record is beaten during the reveal.
		HightScoreGO.SetActive(false);
		// The coroutine runs at once up to its first yield, so experience is already saved before
		// the ad counter below is touched.
		StartCoroutine(ShowWinBoard());
		int GetCommercial = ObscuredPrefs.GetInt("CommercialCounter");	
		GetCommercial += 1;
		ObscuredPrefs.SetInt("CommercialCounter", GetCommercial);
		// The counter is incremented before the test, so calls 5, 10, 15 and so on show the ad.
		if (GetCommercial % 5 == 0 && GetCommercial != 0) {
			CommercialGO.GetComponent <UnityTestAd>().ShowUnityVideoIngame();
		} 

	}

	public void Retry() {
		Application.LoadLevel("Level1");
	}

	public void Quit() {
		Application.LoadLevel("MainMenu");
	}	

	IEnumerator ShowWinBoard() {
		int GameMode = ObscuredPrefs.GetInt("GameMode");
		TotalPointsText.text = TotalScoreInt2.ToString ();

		float PercantageF;
		// Zero shots gives 0 instead of a division by zero. Example: 8 hits of 10 shots gives 0.8,
		// then 80.
		PercantageF = TotalShotsInt > 0 ? (float)HitShotsInt / (float)TotalShotsInt : 0;
		PercantageF = PercantageF * 100;
		
		int ExperienceInt;
		// Example: 8 hits at 80 percent gives 8*60*80/100 = 384. The cast truncates any fraction.
		ExperienceInt = (int)((HitShotsInt * 60 * PercantageF * 1) / 100);
		
		// Experience is added to the saved total right away, before any stat is shown.
		int GetCurrentExperience = ObscuredPrefs.GetInt("Experience");
		GetCurrentExperience += ExperienceInt;
		ObscuredPrefs.SetInt("Experience", GetCurrentExperience);


		CashSoundFunc();
		yield return new WaitForSeconds(0.45f);
		
		CashSoundFunc();
		TotalShotsText.text = TotalShotsInt.ToString();
		// Together with the wait after the mode blocks, this leaves a 0.9 s gap between the shots
		// and hits reveals.
		yield return new WaitForSeconds(0.45f);
		
		if (GameMode == 1) {

			int StageInt = ObscuredPrefs.GetInt("TimeAttackStage");
			int CalcTargetScoreInt;
			// Target is 5000 plus 500 per stage; at stage 2 the score must exceed 6000. The stage
			// rises by at most one per round.
			CalcTargetScoreInt = 5000 + (StageInt  * 500);
			if (TotalScoreInt2 > CalcTargetScoreInt) {
				StageInt += 1;
				ObscuredPrefs.SetInt("TimeAttackStage", StageInt);
			}

			// A score equal to the stored high score does not count as a record.
			int OldHighScore = ObscuredPrefs.GetInt("HighscoreTimeAttack");
			if (TotalScoreInt2 > OldHighScore){
				ObscuredPrefs.SetInt("HighscoreTimeAttack", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}
			
		} 



		if (GameMode == 2) {
			int StageInt = ObscuredPrefs.GetInt("TargetScoreStage");
			float CalcTargetScoreInt;
			// Integer arithmetic left to right equals 600*S*S before the conversion to float.
			// Stage 3: 900, 9000, 1800, 5400.
			CalcTargetScoreInt = 300 * StageInt *10 / 5 *StageInt;
			

			// 600*S*S is already a multiple of 100, so this rounding leaves it unchanged. Reaching
			// it uses >=, where the other modes need a score strictly above the target. Mode 2
			// does not advance its stage here.
			int GetRoundNumber = (int)(CalcTargetScoreInt / 100);
			GetRoundNumber = GetRoundNumber * 100;

			if (TotalScoreInt2 >= GetRoundNumber) {
				GotItBool = true;
			}
			
			int OldHighScore = ObscuredPrefs.GetInt("HighscoreTarget");
			if (TotalScoreInt2 > OldHighScore){
				ObscuredPrefs.SetInt("HighscoreTarget", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}  
		}

		if (GameMode == 3) {
			int StageInt = ObscuredPrefs.GetInt("ArcadeModeStage");
			int CalcTargetScoreInt;
			CalcTargetScoreInt = 5000 + (StageInt  * 500);
			if (TotalScoreInt2 > CalcTargetScoreInt) {
				StageInt += 1;
				ObscuredPrefs.SetInt("ArcadeModeStage", StageInt);
			}	
			
			int OldHighScore = ObscuredPrefs.GetInt("HighscoreArcade");
			// Modes 3 to 8 also require a nonzero score before storing a record.
			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 !=0){
				ObscuredPrefs.SetInt("HighscoreArcade", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}
		}

		if (GameMode == 4) {
			int StageInt = ObscuredPrefs.GetInt("ExpertModeStage");
			int CalcTargetScoreInt;
			// Uses a lower base than modes 1 and 3: stage 0 needs more than 1000.
			CalcTargetScoreInt = 1000 + (StageInt  * 500);
			if (TotalScoreInt2 > CalcTargetScoreInt) {
				StageInt += 1;
				ObscuredPrefs.SetInt("ExpertModeStage", StageInt);
			}	
			
			int OldHighScore = ObscuredPrefs.GetInt("HighscoreExpert");
			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 !=0){
				ObscuredPrefs.SetInt("HighscoreExpert", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}
		}

		// Modes 5 to 8 only track a high score and have no stage progression.
		if (GameMode == 5) {

			int OldHighScore = ObscuredPrefs.GetInt("HighscoreBarricade");
			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 !=0){
				ObscuredPrefs.SetInt("HighscoreBarricade", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}
		}

		if (GameMode == 6) {
			
			int OldHighScore = ObscuredPrefs.GetInt("HighscorePolesChallenge");
			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 !=0){
				ObscuredPrefs.SetInt("HighscorePolesChallenge", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}
		}

		if (GameMode == 7) {
			
			int OldHighScore = ObscuredPrefs.GetInt("HighscoreCardBordChallenge");
			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 !=0){
				ObscuredPrefs.SetInt("HighscoreCardBordChallenge", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}
		}
		if (GameMode == 8) {
			
			int OldHighScore = ObscuredPrefs.GetInt("HighscoreWallChallenge");
			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 !=0){
				ObscuredPrefs.SetInt("HighscoreWallChallenge", TotalScoreInt2);
				HightScoreGO.SetActive(true);
				HightScoreGO.GetComponent <Animator>().Play("AnimationHighScore");
			}
		}


		yield return new WaitForSeconds(0.45f);
		
		CashSoundFunc();
		TotalHitsText.text = HitShotsInt.ToString ();
		yield return new WaitForSeconds(0.45f);
		
		CashSoundFunc();
		// The "0" format rounds to a whole number, so 66.67 shows as 67.
		PercentageText.text = PercantageF.ToString ("0");
		yield return new WaitForSeconds(0.45f);
		
		CashSoundFunc();
		ExperienceText.text = ExperienceInt.ToString ("0");
		yield return new WaitForSeconds(0.45f);
		
		CashSoundFunc();
		if (GameMode == 1) {
			float Gold;
			// Integer division happens before the float assignment: 384/30 gives 12, and 24 when
			// DoubleGold is 1.
			Gold = ExperienceInt / 30;
			
			if (ObscuredPrefs.GetInt("DoubleGold") == 1) {
				Gold = Gold * 2;
			}


			GoldText.text = ((int)Gold).ToString();

			int getGold = ObscuredPrefs.GetInt("Gold");
			getGold += (int)Gold;
			ObscuredPrefs.SetInt("Gold", getGold);

		}

		// Gold is paid only at stages 10, 20 and so on up to 100, doubling from 10 to 5120. Any
		// other stage adds no gold and leaves GoldText as it was.
		if (GameMode == 2 && GotItBool == true) {
			int StageInt = ObscuredPrefs.GetInt("TargetScoreStage");


			if (StageInt == 10) {
				float Gold;
				Gold = 10;

				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			} 

			if (StageInt == 20) {
				float Gold;
				Gold = 20;

				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			} 

			if (StageInt == 30) {
				float Gold;
				Gold = 40;
				
				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			} 

			if (StageInt == 40) {
				float Gold;
				Gold = 80;
				
				GoldText.text = ((int)Gold).ToString();
			
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			}

			if (StageInt == 50) {
				float Gold;
				Gold = 160;
				
				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			} 

			if (StageInt == 60) {
				float Gold;
				Gold = 320;
				
				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			} 

			if (StageInt == 70) {
				float Gold;
				Gold = 640;
				
				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			}

			if (StageInt == 80) {
				float Gold;
				Gold = 1280;
				
				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			} 

			if (StageInt == 90) {
				float Gold;
				Gold = 2560;
				
				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			} 

			if (StageInt == 100) {
				float Gold;
				Gold = 5120;
				
				GoldText.text = ((int)Gold).ToString();
				
				int getGold = ObscuredPrefs.GetInt("Gold");
				getGold += (int)Gold;
				ObscuredPrefs.SetInt("Gold", getGold);
			}	
		}

		if (GameMode == 3) {
			float Gold;
			// Arcade divides by 27: 384 experience gives 14 gold.
			Gold = ExperienceInt / 27;
			
			if (ObscuredPrefs.GetInt("DoubleGold") == 1) {
				Gold = Gold * 2;
			}

			GoldText.text = ((int)Gold).ToString();
			int getGold = ObscuredPrefs.GetInt("Gold");
			getGold += (int)Gold;
			ObscuredPrefs.SetInt("Gold", getGold);
		}

		if (GameMode == 4) {
			float Gold;
			// Expert divides by 22: 384 experience gives 17 gold.
			Gold = ExperienceInt / 22;
			
			if (ObscuredPrefs.GetInt("DoubleGold") == 1) {
				Gold = Gold * 2;
			}

			GoldText.text = ((int)Gold).ToString();


			int getGold = ObscuredPrefs.GetInt("Gold");
			getGold += (int)Gold;
			ObscuredPrefs.SetInt("Gold", getGold);
		}

		// Every mode above 4 divides by 25, including modes with no branch above: 384 gives 15.
		// Modes below 1 earn no gold.
		if (GameMode > 4) {
			float Gold;
			Gold = ExperienceInt / 25;
			
			if (ObscuredPrefs.GetInt("DoubleGold") == 1) {
				Gold = Gold * 2;
			}

			GoldText.text = ((int)Gold).ToString();


			int getGold = ObscuredPrefs.GetInt("Gold");
			getGold += (int)Gold;
			ObscuredPrefs.SetInt("Gold", getGold);
		}

	}
}
