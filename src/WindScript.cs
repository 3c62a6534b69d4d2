/*
 * Pushes the ball with wind while it is inside this trigger. Start disables the object unless
 * GameMode is 100, or mode 2 at TargetScoreStage 50 or higher. ChangeDircetions, called from
 * elsewhere, picks Directions and Strength. OnTriggerStay then applies the chosen vector on each
 * physics step while WindOnBool is set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class WindScript : MonoBehaviour {

	public Vector3 DirWind0;
	public Vector3 DirWind1;
	public Vector3 DirWind2;
	public Vector3 DirWind3;
	public float Strength;
	public GameObject BallGO;
	public bool WindOnBool;
	bool IntervallBool;
	public int Directions;
	/// <summary>
	/// Cached in Start and read again by ChangeDircetions.
	/// </summary>
	int GameMode;
	public float StrengthM;

	void Start() {
		GameMode = ObscuredPrefs.GetInt("GameMode");
		if (GameMode != 100) {
		if (GameMode != 2) {
			gameObject.SetActive (false);
		} else {
			int GetCurrentStage = ObscuredPrefs.GetInt("TargetScoreStage");
			if (GetCurrentStage < 50) {
				gameObject.SetActive (false);
			}
		}
		}
	}

	void OnTriggerStay(Collider other){
			// The force is relative to the ball rigidbody's own orientation. A Directions value
			// outside 0 to 3 applies no force.
			if(other.gameObject == BallGO && WindOnBool == true) {
				if (Directions == 0) {
					other.attachedRigidbody.AddRelativeForce(DirWind0 * Strength);
				}
				if (Directions == 1) {
					other.attachedRigidbody.AddRelativeForce(DirWind1 * Strength);
				}
				if (Directions == 2) {
					other.attachedRigidbody.AddRelativeForce(DirWind2 * Strength);
				}		
				if (Directions == 3) {
					other.attachedRigidbody.AddRelativeForce(DirWind3 * Strength);
				}		
			}
	}

	public void ChangeDircetions() {
				int GetCurrentStage = ObscuredPrefs.GetInt("TargetScoreStage");
				// Stages 50 to 69 use direction 0 or 1 at strength 0.1 to 0.45. Every other stage
				// uses direction 2 or 3 at 0.2 to 0.8.
				if (GetCurrentStage  >= 50 && GetCurrentStage  < 70) {
					float RandomNumber4a;
					RandomNumber4a = Random.Range(0f, 1000f); //generate a new randomNumber
					
					if (RandomNumber4a < 500) {
						Directions = 0;
						
						float PowerF1;
						PowerF1 = Random.Range(100f, 450f); //generate a new randomNumber
						
						PowerF1 = PowerF1 / 1000;
						
						Strength = PowerF1;
					} else {
						Directions = 1;
						
						float PowerF1;
						PowerF1 = Random.Range(100f, 450f); //generate a new randomNumber
						
						PowerF1 = PowerF1 / 1000;
						
						Strength = PowerF1;
					}
					}
				else {
			
			float RandomNumber4;
			RandomNumber4 = Random.Range(0f, 1000f); //generate a new randomNumber
			
			if (RandomNumber4 < 500) {
				Directions = 2;
				
				float PowerF1;
				PowerF1 = Random.Range(200f, 800f); //generate a new randomNumber
				
				PowerF1 = PowerF1 / 1000;
				
				Strength = PowerF1;
			} else {
				Directions = 3;
				
				float PowerF1;
				PowerF1 = Random.Range(200f, 800f); //generate a new randomNumber
				
				PowerF1 = PowerF1 / 1000;
				
				Strength = PowerF1;
				}
				}
			// In mode 100 the roll above is used without any modifier.
			if (GameMode != 100) {
				if (ObscuredPrefs.GetInt ("WindBreaker") == 1) {
					// Example: a strength of 0.3 becomes 0.12.
					Strength = Strength / 2.5f;
				}
				
				// Modes 1, 3 and 4 discard the roll above and roll direction 2 or 3 again, with
				// the range scaled by 1 + StrengthM. StrengthM 0.5 gives 0.3 to 0.675. WindBreaker
				// is then applied to this new roll.
				if (GameMode == 1 || GameMode == 3 || GameMode == 4) {
					
					
					float RandomNumber4;
					RandomNumber4 = Random.Range(0f, 1000f); //generate a new randomNumber
					
					if (RandomNumber4 < 500) {
						Directions = 2;
						
						float PowerF1;
						PowerF1 = Random.Range(200f + 200f * StrengthM, 450f + 450f * StrengthM); //generate a new randomNumber
						
						PowerF1 = PowerF1 / 1000;
						
						Strength = PowerF1;
					} else {
						Directions = 3;
						
						float PowerF1;
						PowerF1 = Random.Range(200f + 200f * StrengthM, 450f + 450f * StrengthM); //generate a new randomNumber
						
						PowerF1 = PowerF1 / 1000;
						
						Strength = PowerF1;
					}	
					if (ObscuredPrefs.GetInt ("WindBreaker") == 1) {
						Strength = Strength / 2.5f;
					}
					if (ObscuredPrefs.GetInt ("StrongWindBreaker") == 1) {
						Strength = 0;
					}
				}
				// StrongWindBreaker zeroes the wind in every mode except 100.
				if (ObscuredPrefs.GetInt ("StrongWindBreaker") == 1) {
					Strength = 0;
				}
		}
		}
}
