/*
 * Scales the main orthographic camera by design aspect over screen aspect. A 16:9 design on a 4:3
 * screen multiplies the size by about 1.33.
 */
using UnityEngine;

public class reziseSceene : MonoBehaviour {


	public float SetUpX;
	public float SetUpY;

	private float Dif;
	private float DifUsed;

	// Use this for initialization
	void Awake () {


		
		//create ratio
		float Ratio = (float)Camera.main.pixelWidth / (float)Camera.main.pixelHeight;
		float FaktorWidth = SetUpX / SetUpY;
		Ratio = FaktorWidth / Ratio;
		Camera.main.orthographicSize *= Ratio;
	}

	void Update() {


	}



}
