/*
 * Shows the end-of-match comparison and settles the gold stake. Player 2 totals come from
 * MultiPlayer_Opponent.UpdateScore, and the player 1 fields are public for other scripts to fill.
 * StartWinBoard runs ShowWinBoard, which fills the board in timed steps, picks the winner from the
 * two scores and updates the stored Gold, win count and ad counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class MultiPlayer_winBoard : MonoBehaviour {

	public AudioClip CashSound;

	public Text TotalPointsText_Player1; 
	public Text TotalShotsText_Player1; 
	public Text TotalHitsText_Player1; 
	public Text PercentageText_Player1; 
	
	public int TotalScoreInt2; 
	public int TotalShotsInt; 
	public int HitShotsInt; 
	
	
	
	public Text TotalPointsText_Player2; 
	public Text TotalShotsText_Player2; 
	public Text TotalHitsText_Player2; 
	public Text PercentageText_Player2; 
	
	
	public int TotalScoreInt_Player22;
	public int TotalShotsInt_Player2;
	public int HitShotsInt_Player2;
	
	
	public Text GoldText; 
	
	public GameObject MultiPlayerGO; 
	
	public GameObject CommercialGO; 
	
	public void CashSoundFunc()
	{
		GetComponent<AudioSource>().clip = CashSound; 
		GetComponent<AudioSource>().Play(); 
	}

	bool GotItBool; 
	
	public void StartWinBoard()
	{
		StartCoroutine(ShowWinBoard()); 
	}
	
	
	public void Quit () 
	{
		Application.LoadLevel("MainMenu");  
	}
	
	
	int WinningInt; 
	public bool CalcOnce; 
	IEnumerator ShowWinBoard()
	{ 
		// CalcOnce makes the board and the gold payout run once per match; RematchJOW clears it.
		if(CalcOnce == false)
		{ 
			CalcOnce = true; 
			MultiPlayerGO.GetComponent<Matchmaker>().NoMoreUpdate2 = true; 
			
			TotalPointsText_Player1.text = TotalScoreInt2.ToString(); 
			
			// Hit percentage, with 0 when no shots were fired. For example, 7 hits from 10 shots
			// gives 70, shown as "70".
			float PercantageF = TotalShotsInt > 0 ? (float) HitShotsInt/(float) TotalShotsInt : 0;
			PercantageF *= 100; 
			
			
			
			TotalPointsText_Player2.text = TotalScoreInt_Player22.ToString(); 
			
			float PercantageF2 = TotalShotsInt_Player2 > 0 ? (float) HitShotsInt_Player2/(float) TotalShotsInt_Player2 : 0;
			PercantageF2 *= 100; 
			
			// Matchmaker is stopped before the results animate.
			MultiPlayerGO.GetComponent<Matchmaker>().GameStartedBool = false; 
			
			MultiPlayerGO.GetComponent<Matchmaker>().enabled = false; 
			MultiPlayerGO.GetComponent<Matchmaker>().enabled = false;
			
			// WinningInt is 1 for a local win, 2 for a loss and 3 for a tie.
			if(TotalScoreInt2 > TotalScoreInt_Player22)
			{ 
				WinningInt = 1; 
			}
			
			if(TotalScoreInt2 < TotalScoreInt_Player22)
			{ 
				WinningInt = 2; 
			}
			
			if(TotalScoreInt2 == TotalScoreInt_Player22)	
			{ 
				WinningInt = 3; 
			}
			
			// The rows appear in 0.35-second steps with the cash sound at each step, five sounds
			// in all.
			CashSoundFunc(); 
			
			yield return new WaitForSeconds(0.35f); 
			
			CashSoundFunc(); 
			
			TotalShotsText_Player1.text = TotalShotsInt.ToString(); 
			TotalShotsText_Player2.text = TotalShotsInt_Player2.ToString(); 
			
			yield return new WaitForSeconds(0.35f); 
			
			CashSoundFunc(); 
			
			TotalHitsText_Player1.text = HitShotsInt.ToString(); 
			
			TotalHitsText_Player2.text = HitShotsInt_Player2.ToString(); 
			
			yield return new WaitForSeconds(0.35f); 
			
			CashSoundFunc(); 
			
			PercentageText_Player1.text = PercantageF.ToString("0"); 
			PercentageText_Player2.text = PercantageF2.ToString("0"); 
			
			yield return new WaitForSeconds(0.35f); 
			
			CashSoundFunc(); 
			
			if(WinningInt == 1)
			{ 
				// A win adds twice the entry fee; for example, a fee of 50 adds 100 to Gold and
				// shows "100".
				float Gold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("EntyFee"); 
				
				Gold = Gold * 2; 
				
				GoldText.text = ((int) Gold).ToString(); 
				
				int getGold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold"); 
				getGold += (int) Gold; 
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", getGold); 
				
				int getWinns = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("MultiPlayerWins"); 
				getWinns++;
				
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("MultiPlayerWins", getWinns);
				
				
			}
			
			if(WinningInt == 2)
			{ 
				// A loss subtracts the entry fee from Gold and shows 0 won.
				float Gold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("EntyFee"); 

				int getGold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold"); 
				getGold -= (int) Gold; 
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", getGold); 
				
				GoldText.text = "0"; 
			}
			
			if(WinningInt == 3)
			{ 
				// A tie adds the entry fee to Gold and shows it.
				float Gold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("EntyFee"); 
				
				GoldText.text = ((int)Gold).ToString(); 
				
				int getGold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold"); 
				getGold += (int) Gold; 
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", getGold); 
				
			}

			// Only the player 1 totals are cleared here; the player 2 totals are cleared by
			// MultiPlayer_Opponent.ResetOpponent.
			WinningInt = 0; 
			TotalShotsInt = 0; 
			HitShotsInt = 0; 
			TotalScoreInt2 = 0; 
			
			
			
			int getComCounter = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("CommercialCounter");
			getComCounter++; 
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CommercialCounter", getComCounter); 
			
			// A video ad is shown on every fifth completed board: counts 5, 10, 15 and so on.
			if(getComCounter % 5 == 0 && getComCounter != 0)
			{ 				
				CommercialGO.GetComponent<UnityTestAd>().ShowUnityVideoIngame(); 
			}
			
			
		}
	}

}
