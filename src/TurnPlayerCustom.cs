using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class TurnPlayerCustom : MonoBehaviour {

	public GameObject PlayerGO;

	public GameObject PlayerPos;

	private RectTransform UI_Element;
	private float realx;


	// Use this for initialization
	void Start () {

	}
	
	public void Rotation(float RotationV)
	{
		// Yaw is 180 plus one full turn per unit of RotationV, e.g. 0.25 gives 270. The pitch
		// stays fixed.
		PlayerGO.transform.eulerAngles = new Vector3(5.631531f, 180f + RotationV*360, 0);
	}

	// Update is called once per frame
	void Update () {

	}

}
