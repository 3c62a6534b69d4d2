/*
 * Button handlers that start a quick match, ask for a rematch and reset a finished match for a new
 * round. They drive the Matchmaker and MultiPlayer_Opponent components on the same object, plus
 * StartScript and ShootScript on MainScriptsGO.
 */
using UnityEngine;
using System.Collections;

public class MultiPlayer_Start : MonoBehaviour {

	public GameObject NotEnoughGOldGO; 
	
	public bool RematchBool; 
	
	public GameObject WinboardGO; 
	public GameObject IngameBorderGO; 
	
	public GameObject MainScriptsGO; 
	
	public void StartQuickmatch () 
	{
		// The Matchmaker and opponent components are enabled before BeginnSearching is called.
		GetComponent<ShowGameObject>().Show(); 
		
		GetComponent<Matchmaker>().enabled = true; 
		GetComponent<MultiPlayer_Opponent>().enabled = true; 
		
		GetComponent<Matchmaker>().BeginnSearching(); 
	}
	
	public void RestartGame()
	{ 
		// A rematch is requested only when the stored Gold is at least the stored EntyFee.
		// Otherwise a sound plays and the not-enough-gold panel opens.
		if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold") >= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("EntyFee"))
		{ 
			GetComponent<Matchmaker>().enabled = true; 
			GetComponent<Matchmaker>().RematchInt = 1; 	
			// Clears the flag that ShowWinBoard set, so Matchmaker resumes its updates.
			GetComponent<Matchmaker>().NoMoreUpdate2 = false; 
		}
		else
		{ 
			GetComponent<PlaySingleSound>().PlaySound();
			NotEnoughGOldGO.SetActive(true); 
		}
		
	}
	
	
	private bool SendOnce; 
	
	public void StartRematch()
	{ 
		// SendOnce stops a second tap from starting another delayed rematch until RematchJOW
		// clears it.
		if(SendOnce == false)
		{ 
			StartCoroutine(StartRematchDelay()); 
			SendOnce = true; 
		}
	}
	
	IEnumerator StartRematchDelay()
	{ 
		
		
		MainScriptsGO.GetComponent<StartScript>().RandomInteger = 0; 
		// RandomInteger is zeroed first, then the Matchmaker reset waits 1.5 seconds.
		yield return new WaitForSeconds(1.5f); 
		GetComponent<Matchmaker>().StartDelayF = 3f;
		GetComponent<Matchmaker>().RematchReset(); 
		
		GetComponent<Matchmaker>().RematchInt = 0;
		MultiplayerController.Instance.RematchInt = 0;
		
		RematchJOW();
	}
	
	
	/// <summary>
	/// Hides the win board and the in-game border and clears CalcOnce so the next match end shows
	/// the board again. It then restarts the game through Matchmaker and zeroes the local score and
	/// multiplier state in StartScript and ShootScript.
	/// </summary>
	public void RematchJOW()
	{ 
		WinboardGO.SetActive(false); 
		WinboardGO.GetComponent<MultiPlayer_winBoard>().CalcOnce = false; 
		IngameBorderGO.SetActive(false); 
		GetComponent<Matchmaker>().Start_MultiPlayer_Game(); 
		MainScriptsGO.GetComponent<StartScript>().ScoreInt = 0;
		
		MainScriptsGO.GetComponent<StartScript>().Multiplier = 0; 
		
		MainScriptsGO.GetComponent<StartScript>().MultiplierCounter = 0;
		
		MainScriptsGO.GetComponent<ShootScript>().RematchFunc();
		
		MainScriptsGO.GetComponent<StartScript>().RematchFunction2();
		
		GetComponent<Matchmaker>().RematchInt = 0;
		MultiplayerController.Instance.RematchInt = 0;

		SendOnce = false; 
	}
	
	
}
