using UnityEngine;

public class trajectoryCalculator : MonoBehaviour
{
    public bool endAtImpactPoint; //if turned on, trajectory will end once it hits a surface!
    public bool calculateOnScriptStart = true;
    public Vector3 projectileVelocity;
    public Vector3 gravity = new Vector3(0.0f, -9.81f, 0.0f);
    public float trajectoryPrecision = 100.0f;
    public int maximumIterations = 1000;

    public LineRenderer lineRendererToDrawTrajectory;

    public RaycastHit calculateTrajectory()
    {
        RaycastHit rayHit = new RaycastHit();

        if (lineRendererToDrawTrajectory)
        {
            lineRendererToDrawTrajectory.SetVertexCount(maximumIterations);


            Vector3 initialPosition = transform.position;
            Vector3 currentPoint = transform.position;
            float sampleAmount = -(1.0f / trajectoryPrecision);
            bool trajectoryIsColliding = false;


            for (int i = 0; i < maximumIterations; i++)
            {
                if (!trajectoryIsColliding)
                {

                    sampleAmount += 1.0f / trajectoryPrecision; // time step for the next sample point

                    Vector3 calculatedPosition = initialPosition + projectileVelocity * sampleAmount + 0.5f * gravity * Mathf.Pow(sampleAmount, 2); //The formula for a position in a free falling object




                    lineRendererToDrawTrajectory.SetPosition(i, calculatedPosition);


                    if (endAtImpactPoint && Physics.Linecast(currentPoint, calculatedPosition, out rayHit)) //if object is hit, we save that info into rayHit
                    {
                        trajectoryIsColliding = true; //we used this bool to avoid having an IF collider statement in a FOR loop
                        lineRendererToDrawTrajectory.SetVertexCount(i);
                    }
                    currentPoint = calculatedPosition;

                }
            }
        }


        if (!lineRendererToDrawTrajectory)
        {
            Debug.Log("No line renderer specified in inspector to draw trajectory to!");
        }

        return rayHit;
    }
}
