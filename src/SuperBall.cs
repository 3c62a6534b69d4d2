using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SuperBall : MonoBehaviour {

	public string BallName;

	public int Price;
	
	public int Experience;
	
	public string TextureName;
	
	public int Prezission;
	
	public int Speed;

	public bool MultiplierBool;

	public float MultiplierF;

	public bool TimeBallBool;
	
	public bool BonusPointsBall;

	public Color32 ColorSafe;

	public bool WindBreaker;

	public bool StrongWindBreaker;

	public bool DoubleGold;

	public int SpecialBallInt;

	
	//The Create function creates all PlayerPrefs for the current selected ball.
	public void CreateBall(){
		// Name, texture, precision and speed are saved, plus the flags below. Price, Experience,
		// the multiplier value and colour fields are not written here.
		ObscuredPrefs.SetString("BallName", BallName);
		ObscuredPrefs.SetString("BallTextureName", TextureName);
		ObscuredPrefs.SetInt("BallPrezission", Prezission);
		ObscuredPrefs.SetInt("BallSpeed", Speed);

		// Each flag is written as 1 or 0 on every call, so switching balls never leaves a flag set
		// from the previous ball.
		if(BonusPointsBall == true){
			ObscuredPrefs.SetInt("BonusBall", 1);
		}else{
			ObscuredPrefs.SetInt("BonusBall", 0);
		}

		if(StrongWindBreaker == true){
			ObscuredPrefs.SetInt("StrongWindBreaker", 1);
		}else{
			ObscuredPrefs.SetInt("StrongWindBreaker", 0);
		}

		if(DoubleGold == true){
			ObscuredPrefs.SetInt("DoubleGold", 1);
		}else{
			ObscuredPrefs.SetInt("DoubleGold", 0);
		}

		if(MultiplierBool == true){
			ObscuredPrefs.SetInt("BallMultiplier", 1);
		}else{
			ObscuredPrefs.SetInt("BallMultiplier", 0);
		}

		if(TimeBallBool == true){
			ObscuredPrefs.SetInt("BallExtraTime", 1);
		}else{
			ObscuredPrefs.SetInt("BallExtraTime", 0);
		}

		if(WindBreaker == true){
			ObscuredPrefs.SetInt("WindBreaker", 1);
		}else{
			ObscuredPrefs.SetInt("WindBreaker", 0);
		}


		//End of CreateBall() Function
	}
	
}//End of SuperBall Class
