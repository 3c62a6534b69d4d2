/*
 * Predicts a kicked ball's flight as 150 time-sampled points and ray-casts along them to find
 * which tagged goal area it will cross and when. It then schedules goalkeeper animations and hand
 * IK targets to arrive at that moment. getBearing2 sets the launch direction, predicts the path
 * and then gives the ball its velocity. Shots arriving after 0.35 s are predicted again from the
 * live rigidbody velocity 0.35 s before impact. Shared fields such as DestinationTime,
 * FinalTargetGO and NoTargetFoundBool carry results from the prediction loops into the coroutines.
 * Shot difficulty scales with GoalKeeperlevelInt and the stored accuracy total.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using RootMotion.FinalIK;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class projectileTargeter : MonoBehaviour
{
    /// <summary>
    /// Vertical acceleration used by ComputePositionAtTimeAhead. It must stay negative for points
    /// to fall.
    /// </summary>
    public float gravity = -9.81f;
    /// <summary>
    /// Start pre-fills 150 entries, and the prediction loops assign by index, so those loops rely
    /// on Start having run first.
    /// </summary>
    public List<Vector3> trajectoryPoints = new List<Vector3>();
    public bool PowerShotBool2;
    public bool highTrajectory;
    public float initialVelocity;
    public Vector3 targetPosition;
    public GameObject Ball;
    public bool angleNotFound;
    /// <summary>
    /// Matched by GameObject name against the collider hit by the prediction ray. AnimationTime is
    /// indexed in parallel with this list.
    /// </summary>
    public List<GameObject> GoalAreas = new List<GameObject>();
    public float Prezision;
    public float AngleSwipeHeight;
    public float AngleYSwipe;
    /// <summary>
    /// Derived in Start from the stored accuracy total. It widens the range of shots the keeper
    /// will not dive for.
    /// </summary>
    float PowerBallF;
    public GameObject FinalTargetGO;
    /// <summary>
    /// Seconds from the start of a prediction to the sampled point where the ball meets a goal area
    /// or passes the keeper. Coroutines read it later, so a new prediction changes their timing.
    /// </summary>
    public float DestinationTime;
    public GameObject GoalKeeperGO;
    public LayerMask myLayerMask;
    public bool NoTargetFoundBool;
    bool DoNotJumpBool;
    public ShootScript Shoot_script;
    public MyInterActionSystem MyInterActionGoalKeeper;
    /// <summary>
    /// Per-area lead time: how many seconds before arrival each area's animation must start.
    /// </summary>
    public List<float> AnimationTime = new List<float>();
    float TimerF;
    public GameObject FinalTargetP;
    public Transform PillarLeft;
    public Transform PillarRight;
    public Transform TopBorder;
    /// <summary>
    /// Latched true the first time Update sees the ball inside the goal frame, so the marker is
    /// placed only once.
    /// </summary>
    public bool CalcOnce;
    /// <summary>
    /// Higher values shorten reaction time, lower the chance that IK is turned off, and widen the
    /// no-dive thresholds.
    /// </summary>
    public int GoalKeeperlevelInt = 1;
    public GameObject GoalTriggerGO;
    /// <summary>
    /// Index into GoalAreas and AnimationTime. It keeps its previous value if no area name matches.
    /// </summary>
    int AreaInt;
    public GameObject LeftHandGO;
    public GameObject RightHandGO;
    public GameObject BothLeftHandGO;
    public GameObject BothRightHandGO;
    /// <summary>
    /// Set from the reaction time and then zeroed before the save branches use it. The power-shot
    /// branch reads whatever value it last held.
    /// </summary>
    public float DelayTime;
    /// <summary>
    /// When true, most save branches play only the animation and skip moving the hand IK targets.
    /// </summary>
    public bool IKoffBool;
    /// <summary>
    /// Set when the ball lands too far sideways to reach; it is cleared at the end of each normal
    /// save.
    /// </summary>
    bool NotJumpsBool;
    public Rigidbody BallRigidbody;

    public Animator GoalKeeperAnimC;

    /// <summary>
    /// Allocates the trajectory buffer and converts stored accuracy into PowerBallF.
    /// </summary>
    void Start()
    {
        for (var i = 0; i < 150; i++)
        {
            this.trajectoryPoints.Add(Vector3.zero);
        }

        // An accuracy total of 80 gives 80 × 0.005 = 0.4.
        PowerBallF = ObscuredPrefs.GetInt("TotalACCURACY");
        PowerBallF = PowerBallF * 0.005f;
    }

    /// <summary>
    /// Aims the ball from the swipe values, predicts the path, then launches. It returns this
    /// object's rotation as it was at entry.
    /// </summary>
    public Quaternion getBearing2()
    {
        angleNotFound = false;
        Quaternion tempRotate = this.transform.rotation;

        float distance = Vector3.Distance(targetPosition, Ball.transform.position);

        // Zeroing the local angles first makes the swipe offsets absolute rather than adding to
        // the previous shot's orientation.
        Ball.transform.localEulerAngles = Vector3.zero;

        Ball.transform.eulerAngles = new Vector3(Ball.transform.eulerAngles.x - AngleSwipeHeight, Ball.transform.eulerAngles.y + AngleYSwipe + 180, Ball.transform.eulerAngles.z);

        Vector3 NewShootDir = Ball.transform.forward;

        // The prediction reads Ball.transform.forward, not the rigidbody, so it can run before the
        // velocity is assigned on the next line.
        DrawAimingTrajectory2();

        BallRigidbody.velocity = NewShootDir * initialVelocity;
        return tempRotate;
    }

    /// <summary>
    /// The first pass samples the flight and stops at the first tagged goal area the rays hit. If
    /// none is hit, a second pass finds where the ball crosses the keeper's z.
    /// </summary>
    private void DrawAimingTrajectory2()
    {
        NoTargetFoundBool = true;
        DestinationTime = 0;
        DoNotJumpBool = false;
        // Prediction starts from this object's own position rather than the ball's, using the
        // aimed direction and initialVelocity.
        Vector3 relativeVelocity = Ball.transform.forward * initialVelocity;

        Vector3 relativePosition = this.transform.position;

        for (var i = 0; i < 150; i++)
        {
            // 150 steps of 0.011 s cover about 1.64 seconds of flight.
            float timeDelta = 0.011f * i;
            Vector3 position = ComputePositionAtTimeAhead(relativePosition, relativeVelocity, gravity, timeDelta);
            this.trajectoryPoints[i] = position; // save for later use
            if (i > 1)
            {
                Vector3 angleVector = this.trajectoryPoints[i] - this.trajectoryPoints[i - 1];


            }

            // The first few samples are skipped, so ray casts start from point 5 toward point 6,
            // keeping the launch area out of the hit test.
            if (i > 5)
            {

                Vector3 RayCastDir = this.trajectoryPoints[i] - this.trajectoryPoints[i - 1];
                RaycastHit CastHit;
                // Each ray runs along the segment between consecutive samples but is capped at 0.5
                // units and filtered by myLayerMask. Fast segments longer than that are only
                // partly tested.
                if (Physics.Raycast(this.trajectoryPoints[i - 1], RayCastDir, out CastHit, 0.5f, myLayerMask))
                {

                    if (CastHit.collider.tag == "GoalAreas" && DoNotJumpBool == false)
                    {
                        FinalTargetGO.transform.position = this.trajectoryPoints[i - 1];
                        // A hit at sample 40 gives 0.44 s. The ball timer on the next lines is
                        // then 1.29 s.
                        DestinationTime = i * 0.011f;

                        Shoot_script.Ball_Max_Timer = DestinationTime + 0.85f;
                        Shoot_script.StartTimerBool = true;


                        // Arrivals under 0.35 s animate straight away. Later ones wait in
                        // DelayCalc and predict again from the real velocity, so any drift in
                        // flight is picked up.
                        if (DestinationTime < 0.35f)
                        {
                            StartCoroutine(PlayGoalKeeperAnimationOnTime(CastHit.collider.gameObject.name, i));
                        }
                        else
                        {

                            StartCoroutine(DelayCalc());

                        }
                        NoTargetFoundBool = false;
                        // Setting the counter to 150 ends the loop after the first hit.
                        i = 150;
                    }
                }

            }
        }

        // No goal area was hit, so this pass finds the first sample beyond the keeper in z. It
        // then schedules a look reaction instead of a dive.
        if (NoTargetFoundBool == true)
        {
            for (var i = 0; i < 150; i++)
            {
                float timeDelta = 0.011f * i;
                Vector3 position = ComputePositionAtTimeAhead(relativePosition, relativeVelocity, gravity, timeDelta);
                this.trajectoryPoints[i] = position; // save for later use
                if (i > 1)
                {
                    Vector3 angleVector = this.trajectoryPoints[i] - this.trajectoryPoints[i - 1];


                }

                if (i > 5)
                {

                    Vector3 RayCastDir = this.trajectoryPoints[i] - this.trajectoryPoints[i - 1];


                    // The first point, from sample 5 on, whose z is less than the keeper's counts
                    // as the ball reaching the keeper.
                    if (this.trajectoryPoints[i - 1].z < GoalKeeperGO.transform.position.z)
                    {

                        DestinationTime = i * 0.011f;

                        Shoot_script.Ball_Max_Timer = DestinationTime + 0.85f;
                        Shoot_script.StartTimerBool = true;


                        FinalTargetGO.transform.position = this.trajectoryPoints[i - 1];

                        StartCoroutine(PlayNotTargetReaction(DestinationTime));

                        i = 150;


                    }

                }
            }
        }

        // If neither pass set the timer, the ball gets a default of 2 seconds.
        if(Shoot_script.StartTimerBool == false)
        {
            Shoot_script.Ball_Max_Timer = 2;
            Shoot_script.StartTimerBool = true;
        }

    }

    /// <summary>
    /// Starts the look reaction 0.3 s before the ball reaches the keeper. A negative wait resumes
    /// on the next frame.
    /// </summary>
    private IEnumerator PlayNotTargetReaction(float TimeInt)
    {
        TimeInt = TimeInt - 0.3f;
        yield return new WaitForSeconds(TimeInt);

        // Re-checked after the wait because a later prediction may have found a target in the
        // meantime. Equal x positions play neither animation.
        if (NoTargetFoundBool == true)
        {

            if (FinalTargetGO.transform.position.x < GoalKeeperGO.transform.position.x)
            {
                GoalKeeperAnimC.Play("LookRight");
            }

            if (FinalTargetGO.transform.position.x > GoalKeeperGO.transform.position.x)
            {
                GoalKeeperAnimC.Play("LookLeft");
            }
            GoalKeeperGO.GetComponent<BipedIK>().enabled = true;

        }
    }

    /// <summary>
    /// Marks where the ball enters the goal, then handles debug keys that fire the keeper's hand
    /// moves by hand.
    /// </summary>
    void Update()
    {
        if (CalcOnce == false)
        {

            // The nested checks require the ball past the post plane in z, below the crossbar, and
            // between the posts in x. This implies PillarRight has the smaller x.
            if (Ball.transform.position.z < PillarLeft.position.z)
            {
                if (Ball.transform.position.y < TopBorder.position.y)
                {
                    if (Ball.transform.position.x > PillarRight.position.x)
                    {

                        if (Ball.transform.position.x < PillarLeft.position.x && CalcOnce == false)
                        {

                            // The marker takes the ball's x and y but keeps its own z, so it stays
                            // on the goal plane.
                            FinalTargetP.transform.position = new Vector3(Ball.transform.position.x, Ball.transform.position.y, FinalTargetP.transform.position.z);
                            FinalTargetP.SetActive(true);
                            CalcOnce = true;
                        }

                    }
                }
            }

        }

        // Number keys 2, 3 and 4 trigger the right-hand, left-hand and two-handed IK moves
        // directly.
        if (Input.GetKeyDown("2"))
        {
            MyInterActionGoalKeeper.RightHandMove();
        }
        if (Input.GetKeyDown("3"))
        {
            MyInterActionGoalKeeper.LeftHandMove();
        }
        if (Input.GetKeyDown("4"))
        {
            MyInterActionGoalKeeper.BothHandMove();
        }
    }
    /// <summary>
    /// Returns the direction of vector scaled to size. Unity's Normalize yields zero for a
    /// near-zero vector, so the result is zero too.
    /// </summary>
    public static Vector3 SetVectorLength(Vector3 vector, float size)
    {

        //normalize the vector
        Vector3 vectorNormalized = Vector3.Normalize(vector);

        //scale the vector

        return vectorNormalized *= size;
    }

    /// <summary>
    /// Moves point along the normal by minus its signed distance. With normal (0,1,0), plane point
    /// at the origin and point (2,3,0), the distance is 3 and the result is (2,0,0).
    /// </summary>
    public static Vector3 ProjectPointOnPlane(Vector3 planeNormal, Vector3 planePoint, Vector3 point)
    {

        //First calculate the distance from the point to the plane:
        float distance = SignedDistancePlanePoint(planeNormal, planePoint, point);

        //Reverse the sign of the distance
        distance *= -1;

        //Get a translation vector
        Vector3 translationVector = SetVectorLength(planeNormal, distance);

        //Translate the point to form a projection
        return point + translationVector;

    }

    //Get the shortest distance between a point and a plane. The output is signed so it holds information
    //as to which side of the plane normal the point is.
    public static float SignedDistancePlanePoint(Vector3 planeNormal, Vector3 planePoint, Vector3 point)
    {

        // A plain dot product, so planeNormal must be unit length for this to be a true distance.
        return Vector3.Dot(planeNormal, (point - planePoint));
    }

    /// <summary>
    /// Repeats the goal-area search from the ball's current rigidbody velocity, so DestinationTime
    /// becomes time remaining from now. It does not touch the ball timer.
    /// </summary>
    void Recalc()
    {
        for (var i = 0; i < 150; i++)
        {
            // Velocity is read on each iteration, but within one call it does not change.
            Vector3 relativeVelocity = BallRigidbody.velocity;

            Vector3 relativePosition = this.transform.position;

            float timeDelta = 0.011f * i;
            Vector3 position = ComputePositionAtTimeAhead(relativePosition, relativeVelocity, gravity, timeDelta);
            this.trajectoryPoints[i] = position; // save for later use
            if (i > 1)
            {
                Vector3 angleVector = this.trajectoryPoints[i] - this.trajectoryPoints[i - 1];


            }

            if (i > 5)
            {

                Vector3 RayCastDir = this.trajectoryPoints[i] - this.trajectoryPoints[i - 1];
                RaycastHit CastHit;
                if (Physics.Raycast(this.trajectoryPoints[i - 1], RayCastDir, out CastHit, 0.5f, myLayerMask))
                {

                    if (CastHit.collider.tag == "GoalAreas")
                    {
                        FinalTargetGO.transform.position = this.trajectoryPoints[i - 1];
                        DestinationTime = i * 0.011f;

                        // Arrivals are always animated here, because DelayCalc calls this about
                        // 0.35 s before impact.
                        StartCoroutine(PlayGoalKeeperAnimationOnTime(CastHit.collider.gameObject.name, i));

                        NoTargetFoundBool = false;
                        i = 150;
                    }
                }

            }


        }
    }

    /// <summary>
    /// A shot predicted to arrive at 0.8 s waits 0.45 s here before predicting again.
    /// </summary>
    private IEnumerator DelayCalc()
    {
        yield return new WaitForSeconds(DestinationTime - 0.35f);
        Recalc();
    }

    /// <summary>
    /// For a normal shot, decides whether the keeper dives and with which IK hands, then waits so
    /// the animation meets the ball at DestinationTime. A power shot plays a single reaction
    /// instead.
    /// </summary>
    private IEnumerator PlayGoalKeeperAnimationOnTime(string AnimationName, int PointIndex)
    {
        if (PowerShotBool2 == false)
        {
            // The roll is 0–999. At level 5 the threshold is 500, so IK stays on only for rolls
            // below 250; at level 1, 250 plus any roll exceeds 100, so IK is always off.
            int RandomRange = UnityEngine.Random.Range(0, 1000);
            if (250 + RandomRange > 100 * GoalKeeperlevelInt)
            {

                IKoffBool = true;
            }
            else
            {
                IKoffBool = false;
            }
            // The last GoalAreas entry whose name matches wins. With no match, AreaInt keeps the
            // index from the previous shot.
            for (var i = 0; i < GoalAreas.Count; i++)
            {
                if (GoalAreas[i].gameObject.name == AnimationName)
                {
                    AreaInt = i;
                }
            }

            float Distance = Vector3.Distance(GoalKeeperGO.transform.position, Ball.transform.position);
            // Reaction time shrinks with distance and level and is clamped at zero. At distance 7
            // and level 2 it is 0.33 − 0 − 0.07 = 0.26; at distance 19.5 and level 1 it goes
            // negative and becomes 0.
            float ReactionTime = 0.33f - (Distance - 7) / 12.5f / 3;
           
            ReactionTime = ReactionTime - 0.035f*GoalKeeperlevelInt;
            if (ReactionTime < 0)
            {
                ReactionTime = 0;
            }
            // DelayTime is zeroed again before the timings below, so their DelayTime terms add
            // nothing; ReactionTime still feeds the thresholds.
            DelayTime = ReactionTime;
            if (DelayTime < 0)
            {
                DelayTime = 0;
            }



            // Positive when the landing point has smaller x than the keeper, measured at the
            // sample just before the hit.
            float GetX_Dif = GoalKeeperGO.transform.position.x - trajectoryPoints[PointIndex - 1].x;

            if (GetX_Dif >= -1)
            {

                
                // With level 1, reaction 0 and PowerBallF 0.4, the limit is 3 + 0.2 − 0 + 0.1 −
                // 0.4 = 2.9. Points 2.9 or more to that side get no dive.
                if (GetX_Dif >= 3 + GoalKeeperlevelInt * 0.2f - ReactionTime * 7 +  GoalKeeperlevelInt *0.1f - PowerBallF)
                {
                    NotJumpsBool = true;
                }
            }

            if (GetX_Dif < -1)
            {
             
                // The same inputs give −5 − 0.2 + 0 − 0.1 + 0.4 = −4.9 on the other side. The
                // wider band there makes the range asymmetric around the keeper.
                if (GetX_Dif <= -5 - GoalKeeperlevelInt * 0.2f + ReactionTime * 7 - GoalKeeperlevelInt * 0.1f + PowerBallF)
                {

                    NotJumpsBool = true;
                }
            }
            DelayTime = 0;

            if (NotJumpsBool == false)
            {



                // Area names in this list get hand IK handling; any other matched area only plays
                // its animation, in the else branch.
                if (AnimationName == "MiddleLNew" ||
                        AnimationName == "MiddleRNew" ||
                        AnimationName == "MiddleLNew1" ||
                        AnimationName == "MiddleRNew1" ||
                        AnimationName == "Middle1L" ||
                        AnimationName == "Middle1R" ||
                        AnimationName == "Middle3" ||
                        AnimationName == "Middle3R" ||
                        AnimationName == "Middle4" ||
                        AnimationName == "Middle5L" ||
                        AnimationName == "Middle5R" ||
                        AnimationName == "Left1" ||
                        AnimationName == "Right1" ||
                        AnimationName == "Left22" ||
                        AnimationName == "Right22" ||
                        AnimationName == "Left3" ||
                        AnimationName == "Right3" ||
                        AnimationName == "RightMid3" ||
                        AnimationName == "LeftMid3" ||
                        AnimationName == "Middle2" ||
                        AnimationName == "MiddleL4" ||
                        AnimationName == "Left21" ||
                        AnimationName == "Right21" 
                        )
                {


                    // These two play the fixed Left2 or Right2 states 0.35 s before arrival, with
                    // both-hand IK aimed at the predicted point.
                    if (AnimationName == "Left21" || AnimationName == "Right21")
                    {
                        float CalcTime = DestinationTime - 0.35f + DelayTime;
                        yield return new WaitForSeconds(CalcTime);


                        if (AnimationName == "Left21")
                        {
                            GoalKeeperAnimC.Play("Left2");
                        }
                        if (AnimationName == "Right21")
                        {
                            GoalKeeperAnimC.Play("Right2");
                        }

                        if (IKoffBool == false)
                        {
                            BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
                            BothRightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.BothHandMove();
                        }

                    }

                    // The wait is DestinationTime minus the area's lead time. For example, 0.9 −
                    // 0.4 starts the animation at 0.5 s.
                    if (AnimationName == "Left22" || AnimationName == "Right22")
                    {
                        float CalcTime = DestinationTime - AnimationTime[AreaInt];
                        yield return new WaitForSeconds(CalcTime);


                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
                        if (IKoffBool == false)
                        {
                            BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
                            BothRightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.BothHandMove();
                        }
                    }

                    // These left-named areas move the right hand, using a fixed 0.35 s lead.
                    if (AnimationName == "MiddleLNew" ||
                        AnimationName == "MiddleLNew1")
                    {

                        float CalcTime = DestinationTime - 0.35f + DelayTime;
                        yield return new WaitForSeconds(CalcTime);
                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
                        if (IKoffBool == false)
                        {
                            LeftHandGO.transform.position = FinalTargetGO.transform.position;
                            RightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.RightHandMove();
                        }

                    }

                    // Both single-hand IK targets go to the predicted point, and both hand moves
                    // fire.
                    if (AnimationName == "Middle5L" ||
                        AnimationName == "Middle5R")
                    {
                        float CalcTime = DestinationTime - 0.35f + DelayTime;
                        yield return new WaitForSeconds(CalcTime);
                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
                        if (IKoffBool == false)
                        {
                            LeftHandGO.transform.position = FinalTargetGO.transform.position;
                            RightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.RightHandMove();
                            MyInterActionGoalKeeper.LeftHandMove();
                        }


                    }

                    // These right-named areas move the left hand, mirroring the MiddleLNew case.
                    if (AnimationName == "MiddleRNew" ||
                        AnimationName == "MiddleRNew1")
                    {

                        float CalcTime = DestinationTime - 0.35f + DelayTime;
                        yield return new WaitForSeconds(CalcTime);
                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);

                        if (IKoffBool == false)
                        {
                            LeftHandGO.transform.position = FinalTargetGO.transform.position;
                            RightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.LeftHandMove();
                        }

                    }

                    // The hand IK fires 0.05 s after the animation starts, so the IK blends in
                    // over a pose already moving.
                    if (AnimationName == "LeftMid2" ||
                        AnimationName == "LeftMid3")
                    {

                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                        yield return new WaitForSeconds(CalcTime);

                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);

                        yield return new WaitForSeconds(0.05f);

                        if (IKoffBool == false)
                        {
                            LeftHandGO.transform.position = FinalTargetGO.transform.position;
                            RightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.RightHandMove();
                        }



                    }

                    // Both-hand IK is set before the animation and is not gated by IKoffBool. The
                    // wait uses DelayTime × 1.35.
                    if (AnimationName == "Right3" ||
                         AnimationName == "Right1")
                    {
                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime*1.35f;
                        yield return new WaitForSeconds(CalcTime);

                        BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
                        BothRightHandGO.transform.position = FinalTargetGO.transform.position;
                        MyInterActionGoalKeeper.BothHandMove();

                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);









                    }
                    // Same timing as the Right3/Right1 case, but the hand move is skipped when
                    // IKoffBool is set.
                    if (AnimationName == "Left3" ||
                          AnimationName == "Left1")
                    {
                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime * 1.35f;
                        yield return new WaitForSeconds(CalcTime);

                        if (IKoffBool == false)
                        {
                            BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
                            BothRightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.BothHandMove();
                        }

                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);






                    }

                    // The left-hand IK waits 0.15 s after the animation starts.
                    if (AnimationName == "RightMid2" ||
                       AnimationName == "RightMid3")
                    {

                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                        yield return new WaitForSeconds(CalcTime);

                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);

                        yield return new WaitForSeconds(0.15f);
                        if (IKoffBool == false)
                        {
                            LeftHandGO.transform.position = FinalTargetGO.transform.position;
                            RightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.LeftHandMove();
                        }


                    }

                    // Targets move with the animation, and both hand moves fire 0.035 s later,
                    // with no IKoffBool check.
                    if (AnimationName == "Middle2"
                        )
                    {

                        float CalcTime = DestinationTime - AnimationTime[AreaInt];
                        yield return new WaitForSeconds(CalcTime);

                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
                        LeftHandGO.transform.position = FinalTargetGO.transform.position;
                        RightHandGO.transform.position = FinalTargetGO.transform.position;
                        yield return new WaitForSeconds(0.035f);
                        MyInterActionGoalKeeper.LeftHandMove();
                        MyInterActionGoalKeeper.RightHandMove();


                    }
                    // IK fires 0.1 s early and the animation 0.1 s later, so the animation still
                    // starts at the computed time.
                    if (AnimationName == "Middle1L")
                    {
                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                        yield return new WaitForSeconds(CalcTime - 0.1f);
                        if (IKoffBool == false)
                        {
                            LeftHandGO.transform.position = FinalTargetGO.transform.position;
                            RightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.RightHandMove();
                        }

                        yield return new WaitForSeconds(0.1f);
                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);




                    }

                    // Animation and both-hand targets are set 0.1 s before the lead time, and the
                    // move fires 0.035 s after them.
                    if (AnimationName == "MiddleL4")
                    {
                        Debug.Log("YEEEH");
                        float CalcTime = DestinationTime - AnimationTime[AreaInt];
                        yield return new WaitForSeconds(CalcTime - 0.1f);


                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
                        BothLeftHandGO.transform.position = FinalTargetGO.transform.position;
                        BothRightHandGO.transform.position = FinalTargetGO.transform.position;


                        yield return new WaitForSeconds(0.035f);


                        MyInterActionGoalKeeper.BothHandMove();
                        Debug.Log("YEEEH");



                    }

                    // Mirror of Middle1L, using the left hand.
                    if (AnimationName == "Middle1R")
                    {
                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                        yield return new WaitForSeconds(CalcTime - 0.1f);
                        if (IKoffBool == false)
                        {
                            LeftHandGO.transform.position = FinalTargetGO.transform.position;
                            RightHandGO.transform.position = FinalTargetGO.transform.position;
                            MyInterActionGoalKeeper.LeftHandMove();
                        }


                        yield return new WaitForSeconds(0.1f);

                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);



                    }

                    // Right-hand IK follows the animation by 0.1 s and ignores IKoffBool.
                    if (AnimationName == "Middle3")
                    {
                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                        yield return new WaitForSeconds(CalcTime);
                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);

                        yield return new WaitForSeconds(0.1f);
                        LeftHandGO.transform.position = FinalTargetGO.transform.position;
                        RightHandGO.transform.position = FinalTargetGO.transform.position;
                        MyInterActionGoalKeeper.RightHandMove();



                    }

                    // Mirror of Middle3, using the left hand.
                    if (AnimationName == "Middle3R")
                    {
                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                        yield return new WaitForSeconds(CalcTime);
                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);

                        yield return new WaitForSeconds(0.1f);
                        LeftHandGO.transform.position = FinalTargetGO.transform.position;
                        RightHandGO.transform.position = FinalTargetGO.transform.position;
                        MyInterActionGoalKeeper.LeftHandMove();



                    }


                    // Both hands move 0.1 s after the animation and ignore IKoffBool.
                    if (AnimationName == "Middle4")
                    {
                        Debug.Log("YEEEHHH");
                        float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                        yield return new WaitForSeconds(CalcTime);
                        GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);

                        yield return new WaitForSeconds(0.1f);

                        LeftHandGO.transform.position = FinalTargetGO.transform.position;
                        RightHandGO.transform.position = FinalTargetGO.transform.position;

                        MyInterActionGoalKeeper.LeftHandMove();
                        MyInterActionGoalKeeper.RightHandMove();



                    }
                }
                else
                {
                    // Animation only, with no IK, timed by the area's lead time.
                    float CalcTime = DestinationTime - AnimationTime[AreaInt] + DelayTime;
                    yield return new WaitForSeconds(CalcTime);
                    GoalKeeperAnimC.Play(GoalAreas[AreaInt].gameObject.name);
                }

          
            }
            else
            {

                // Out-of-reach shots get a look animation toward the ball's side, with IK on.
                // Equal x plays nothing.
                if (FinalTargetGO.transform.position.x < GoalKeeperGO.transform.position.x)
                {
                    GoalKeeperAnimC.Play("LookRightBool");
                }

                if (FinalTargetGO.transform.position.x > GoalKeeperGO.transform.position.x)
                {
                    GoalKeeperAnimC.Play("LookLeftGoal");
                }
                GoalKeeperGO.GetComponent<BipedIK>().enabled = true;
            }


            // Cleared so the next shot starts with a dive allowed.
            NotJumpsBool = false;
        }
        else
        {


            // The power-shot reaction starts 0.55 s before arrival, plus the DelayTime left from
            // the last call, and clears the flag so later shots are handled normally.
            float CalcTime = DestinationTime - 0.35f + DelayTime -0.2f;
            yield return new WaitForSeconds(CalcTime);
        
            GoalKeeperAnimC.Play("PowerShootReaction");
            PowerShotBool2 = false;

        }
    }






    /// <summary>
    /// Returns the angle from a to b in degrees, signed by the side of n that their cross product
    /// falls on.
    /// </summary>
    float SignedAngleBetween(Vector3 a, Vector3 b, Vector3 n)
    {
        // angle in [0,180]
        float angle = Vector3.Angle(a, b);
        // Mathf.Sign returns 1 for zero, so a zero or perpendicular cross product counts as
        // positive. For example, a = (1,0,0), b = (0,0,1) and n = up give −90.
        float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(a, b)));

        // angle in [-180,180]
        float signed_angle = angle * sign;

        return signed_angle;
    }

    /// <summary>
    /// Ballistic position under constant downward gravity, with no drag.
    /// </summary>
    public Vector3 ComputePositionAtTimeAhead(Vector3 currentPosition, Vector3 velocity, float gravity_negative, float timeAhead)
    {
        Vector3 GravityVector = new Vector3(0, gravity_negative, 0);
        // v = (0,10,20), gravity −9.81 and t = 0.5 give an offset of (0, 5 − 1.22625, 10) = (0,
        // 3.77375, 10).
        Vector3 newPosit = velocity * timeAhead + 0.5f * GravityVector * timeAhead * timeAhead;
        return currentPosition + newPosit;

    }




}
