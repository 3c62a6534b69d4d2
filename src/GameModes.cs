/*
 * Sets up the in-game HUD for the mode stored in "GameMode". Timed modes show the timer and
 * destroy the ball counter, and ball modes do the reverse. Each mode raises its saved stage to at
 * least 1, and modes 1 to 4 show the stage with a current and a next score target; mode 2 can
 * instead skip straight into the game. Values outside 1 to 8 leave the HUD untouched.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class GameModes : MonoBehaviour 
{
	public GameObject UI_Ball;
	public GameObject UI_Timer;

	public Text ScoreText;
	public Text Next_Score_Text;
	public Text Level_Text;

	public GameObject TargetScoreGO;

	public GameObject PlayerGO;

	void Start ()
	{
		int GameMode = ObscuredPrefs.GetInt("GameMode");

		if(GameMode == 1)
		{
			UI_Timer.SetActive(true);

			Destroy(UI_Ball);

			// Stage 2, for example, shows 6000 as the target and 6500 for the next stage.
			int TimeAttackStage = ObscuredPrefs.GetInt("TimeAttackStage");
			if(TimeAttackStage < 1)
			{
				TimeAttackStage = 1; 
				ObscuredPrefs.SetInt("TimeAttackStage",1);
			}
			Level_Text.text = TimeAttackStage.ToString();
			ScoreText.text = (5000+TimeAttackStage*500).ToString();
			Next_Score_Text.text = (5000+(TimeAttackStage+1)*500).ToString();
		}

		if(GameMode == 2)
		{
			int NoStartBanner = ObscuredPrefs.GetInt("NoStartBanner");
			// Any nonzero "NoStartBanner" skips the target-score setup and starts play immediately
			// through StartScene.
			if(NoStartBanner == 0)
			{
				UI_Timer.SetActive(true);
				
				Destroy(UI_Ball);
			
				TargetScoreGO.SetActive(true);
				
				int TargetScoreStage = ObscuredPrefs.GetInt("TargetScoreStage");
				if(TargetScoreStage < 1)
				{
					TargetScoreStage = 1; 
					ObscuredPrefs.SetInt("TargetScoreStage",1);
				}
				Level_Text.text = TargetScoreStage.ToString();
				// Mode 2 shows a stored score here rather than a computed target.
				ScoreText.text = ObscuredPrefs.GetInt("TargetSafedScore").ToString();
				// Works out to 600*stage², formatted without decimals, so stage 3 gives 5400.
				Next_Score_Text.text = (300f*TargetScoreStage*10/5*TargetScoreStage).ToString("0");
			}
			else
			{
				PlayerGO.GetComponent<StartScene>().StartGame();
			}


			

		}

		if(GameMode == 3)
		{
			UI_Ball.SetActive(true);

			Destroy(UI_Timer);
			
			int ArcadeModeStage = ObscuredPrefs.GetInt("ArcadeModeStage");
			if(ArcadeModeStage < 1)
			{
				ArcadeModeStage = 1; 
				ObscuredPrefs.SetInt("ArcadeModeStage",1);
			}
			Level_Text.text = ArcadeModeStage.ToString();
			ScoreText.text = (5000+ArcadeModeStage*500).ToString();
			Next_Score_Text.text = (5000+(ArcadeModeStage+1)*500).ToString();
		}

		if(GameMode == 4)
		{
			UI_Ball.SetActive(true);
			
			Destroy(UI_Timer);
			int ExpertModeStage = ObscuredPrefs.GetInt("ExpertModeStage");
			if(ExpertModeStage < 1)
			{
				ExpertModeStage = 1; 
				ObscuredPrefs.SetInt("ExpertModeStage",1);
			}
			Level_Text.text = ExpertModeStage.ToString();
			// Expert targets start from 1000 instead of 5000, so stage 1 shows 1500 and then 2000.
			ScoreText.text = (1000+ExpertModeStage*500).ToString();
			Next_Score_Text.text = (1000+(ExpertModeStage+1)*500).ToString();
		}

		//Other Timed Modes

		if(GameMode == 5 || GameMode == 6 || GameMode == 7 || GameMode == 8)
		{
			UI_Timer.SetActive(true);
			
			Destroy(UI_Ball);
			
			// Modes 5 to 8 only make sure the shared target-score stage exists; they set no score
			// or level text.
			int TargetScoreStage = ObscuredPrefs.GetInt("TargetScoreStage");
			if(TargetScoreStage < 1)
			{
				TargetScoreStage = 1; 
				ObscuredPrefs.SetInt("TargetScoreStage",1);
			}
		}
	}

}
