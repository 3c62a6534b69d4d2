/*
 * Toggles the main camera between its starting position in orthographic mode and a fixed close-up
 * position in perspective. A background border is shown only in close-up. PressIt and the 1 key
 * switch between the two views.
 */
using UnityEngine;

public class CloseUp : MonoBehaviour {
	public Vector3 CamCloseUP;
	public GameObject BGBorder;
	public GameObject MainCamGO;
	public GameObject CloseUpBtns;
	public Vector3 StartPos;
	int counter;
	// Use this for initialization
	void Start () {
		StartPos = MainCamGO.transform.position;
		CamCloseUP = new Vector3 (-1.64f , 2.78f, -3.31f);
	}

	public void CloseUpFunc () {
		BGBorder.SetActive (true);
		MainCamGO.transform.position = CamCloseUP;
		MainCamGO.GetComponent<Camera> ().orthographic = false;

	}

	public void PressIt () {

		counter ++;
		// An odd press count means close-up and an even one means normal view: the first press
		// zooms in, the second restores.
		if (counter % 2 != 0) {
			
			CloseUpFunc ();

		} else {
		
			NormalView ();

		}
	}

	public void NormalView () {
		
		BGBorder.SetActive (false);
		MainCamGO.transform.position = StartPos;
		MainCamGO.GetComponent<Camera> ().orthographic = true;


	}

	void Update () {
	
		if (Input.GetKeyDown ("1")) {
		
			PressIt ();

		}
	}
}
