/*
 * Fills four high-score labels once at Start from ObscuredPrefs, using the challenge keys when
 * ChallangeScene is set and the regular mode keys otherwise.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class UIHighScore : MonoBehaviour {

	public bool  ChallangeScene;

	public Text TimeAttackHighScoreText;

	public Text TargetScoreHighScoreText;

	public Text ArcadeModeHighScoreText;

	public Text ExpertMode_HighScoreText;

	// Use this for initialization
	void Start () {

		// Both scenes reuse the same four Text fields, so in the challenge scene the time attack
		// label shows the barricade score, target score the poles score, arcade the CardBord score
		// and expert the wall score.
		if(ChallangeScene == true){
			
			TimeAttackHighScoreText.text =  (ObscuredPrefs.GetInt ("HighscoreBarricade")).ToString(string.Empty);
			
			
			TargetScoreHighScoreText.text =  (ObscuredPrefs.GetInt("HighscorePolesChallenge")).ToString(string.Empty);

			
			ArcadeModeHighScoreText.text =  (ObscuredPrefs.GetInt ("HighscoreCardBordChallenge")).ToString(string.Empty);

			
			ExpertMode_HighScoreText.text =  (ObscuredPrefs.GetInt ("HighscoreWallChallenge")).ToString(string.Empty);

		}else {
		
			TimeAttackHighScoreText.text =  (ObscuredPrefs.GetInt ("HighscoreTimeAttack")).ToString(string.Empty);

	
			TargetScoreHighScoreText.text =  (ObscuredPrefs.GetInt ("HighscoreTargetMode")).ToString(string.Empty);
			

			ArcadeModeHighScoreText.text =  (ObscuredPrefs.GetInt ("HighscoreArcade")).ToString(string.Empty);
			

			ExpertMode_HighScoreText.text = (ObscuredPrefs.GetInt ("HighscoreExpert")).ToString(string.Empty);
		}
	
	}//End of Function Start

}//End of UIHighScore Class
