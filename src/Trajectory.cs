using UnityEngine;
using System.Collections.Generic;

public class Trajectory : MonoBehaviour {
	//Speed
	public float speed;
	//Gravitiy
	public float Gravity;
	//Ball Angel in Grad
	public float ShootAngle;
	//Transform of the end position
	public Transform EndPosGO;
	//End Position Vector value
	public Vector3 EndPos;
	//optimal direction to shoot the ball into the point
	public Vector3 OptimalDirection;
	//the start time point of the trajectory
	public float time;
	//simple Timer until you react
	public float TimerIntervall;

	//calculating...
	public float xt;
	//calculating...
	public float yt;
	//calculating...
	public float rt;

	//the shooting object
	public GameObject projectile;
	//the spheres to mark the trajectory
	public GameObject TargeterGO;

	//list of points in the trajectory line
	List <Vector3> PosList = new List<Vector3>();

	// Use this for initialization
	void Start () {

		EndPos = EndPosGO.transform.position;

		OptimalDirection = (EndPosGO.transform.position - transform.position);
	
		// Start always overwrites Gravity and time, so inspector values for them have no effect.
		Gravity = 9.81f;
		time = 1;

		xt = speed * time * Mathf.Cos(ShootAngle);
		yt = speed * time * Mathf.Sin(ShootAngle) - ((Gravity/2)*time*time);
		rt = xt/yt;

		// Samples whole seconds i = 0..19, with the angle read as radians. Speed 10 and angle 0
		// give (0,0), (10,-4.905), (20,-19.62).
		for(int i = 0; i < 20; i++){

			xt = speed * i * Mathf.Cos(ShootAngle);
			yt = speed * i * Mathf.Sin(ShootAngle) - ((Gravity/2)*i*i);
			PosList.Add (new Vector3(xt, yt, 0));

		}
		//spawn the red spheres after the PosList variable.
		for(int i = 0; i< 20; i++){

			GameObject tempPro = Instantiate(projectile, transform.position, transform.rotation) as GameObject;
			// Positions are absolute world coordinates, not offset from this object.
			tempPro.transform.position = PosList[i];


		}//End of For-Loop


	}

	public void ShootBall () {

		Debug.Log ("Shoot");

		// The rotation is set before TransformDirection so the velocity uses the new pitch.
		// eulerAngles are in degrees.
		gameObject.transform.eulerAngles = new Vector3 (ShootAngle, 0, 0);

		//the ball flies to direction.
		gameObject.GetComponent<Rigidbody>().velocity = transform.TransformDirection (Vector3.forward * speed);
	
	}//End of ShootBall Function

	
	// Update is called once per frame
	void Update () {
		//when is "1" is pressed on, the ball shoots...
		if(Input.GetKeyDown ("1")) {
			ShootBall();
		}
	
	}
}
