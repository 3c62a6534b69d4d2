/*
 * Turns mouse or touch input first into a shot and then into steering of the ball in flight.
 * Before the shot, a press and release covering more than 20% of screen height sets the launch
 * angle on projectileTargeter and calls ShootScript.Shoot. Setting ShootScript.startTimer then
 * switches to steering mode, where dragging pushes the ball with a force scaled by the stored
 * accuracy and the ball's forward speed.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MouseSwipe : MonoBehaviour
{

  private Vector2 firstPressPos;
  private Vector2 secondPressPos;
  private Vector2 currentSwipe;

    public GameObject Ball;

    private float PrezisionInt;

    private float Prezision;

    public float DiffAngle;
    public float DiffAngle2;
    public float swipeAngle;
    public Vector3 StartVectorBall;
    public Vector2 DifVector2;
    public int smallestInt;
    public Vector2 v2;
    private float Timer;

    private bool PressedBool;

    public float dif2;

    public float SwipeHeight;
    public float SwipeSpeed;

    private bool GetStartPoint;
    private Vector2 StartPoint;
    private float NotMore;
    private bool EndBool;
    public bool ShootStartedBool;
    // Use this for initialization
    void Start()
    {

        // Accuracy from prefs; for example 10 gives Prezision 0.3, so the steering force factor is
        // 4.65.
        PrezisionInt = ObscuredPrefs.GetInt("TotalACCURACY");

        Prezision = (0.03f * PrezisionInt);

        StartVectorBall = Ball.transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        Swipe();
    }

    public void Swipe ()
    {
        if (GetComponent<ShootScript>().startTimer == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                PressedBool = true;
                Timer = 0;
            // Only x is kept and y is fixed at 0, so the release distance below runs from the
            // bottom edge at the press x to the release point.
            firstPressPos = new Vector2(Input.mousePosition.x, 0);
            }

            if (PressedBool == true)
            {
                Timer += Time.deltaTime;
                // Falls linearly from 0.45 over the hold time and stays at 0 after 0.45 seconds.
                SwipeSpeed = (0.45f - Timer);
                if (SwipeSpeed < 0)
                {
                    SwipeSpeed = 0;
                }
            }


            if (Input.GetMouseButtonUp(0))
            {
                GetStartPoint = false;
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                // Example: a press at x 500 and a release at (500, 600) on a 1920-high screen give
                // 600/1920 ≈ 0.31, above 0.20, so the ball is shot.
                SwipeHeight = (Vector2.Distance(firstPressPos, secondPressPos) / Screen.height);

                if (SwipeHeight > 0.20f)
                {

                    Vector2 mouse = secondPressPos - firstPressPos / 2;

                    mouse *= 10;
                    PressedBool = false;
                    Timer = 0;

                    currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                    currentSwipe.Normalize();

                    v2 = secondPressPos - firstPressPos;

                    // Atan2(x, y) measures from straight up: 0 degrees for a vertical swipe,
                    // positive toward the right.
                    swipeAngle = Mathf.Atan2(v2.x, v2.y) * Mathf.Rad2Deg;

                    Ball.GetComponent<projectileTargeter>().AngleYSwipe = swipeAngle;

                    GetComponent<ShootScript>().Shoot();
                    GetComponent<ShootScript>().startTimer = true;

                }



            }

        }
        else
        {
            if (Input.GetMouseButtonDown(0) && GetStartPoint == false)
            {
                StartPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                GetStartPoint = true;
            }


            if (GetStartPoint == true && ShootStartedBool == true)
            {
                // Steering applies only while the ball has hit at most once.
                if (Ball.GetComponent<HitScript>().HitCounterInt <= 1)
                {
                    Vector2 currentPoint = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                    var dir = (StartPoint - currentPoint);
                    // Vector2.Normalize turns a near-zero vector into zero, so no force is applied
                    // while the finger stays at the start point.
                    dir.Normalize();

                    // Negated z speed over 15, for example 2 at velocity.z -30; it is positive
                    // only while the ball moves toward negative z.
                    float SpeedFactor = (Ball.GetComponent<Rigidbody>().velocity.z / 15) * -1;


                    NotMore = dir.x + dir.y;

                    // dir.y > 0 means the finger is below its start point; only then is a vertical
                    // force added, with y negated, and otherwise the push is horizontal.
                    if (dir.y > 0)
                    {
                        Ball.GetComponent<Rigidbody>().AddForce(new Vector3(dir.x, dir.y * -1, 0) * (Prezision + 4.35f) * SpeedFactor);
                    }
                    else
                    {
                        Ball.GetComponent<Rigidbody>().AddForce(new Vector3(dir.x, 0, 0) * (Prezision + 4.35f) * SpeedFactor);
                    }
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                GetStartPoint = false;
            }
        }
    }







}
