using UnityEngine;

/// <summary>
/// Turns this object toward a target, either once on demand or every frame while LookBool is set.
/// </summary>
public class LookAtScript : MonoBehaviour
{

    public GameObject LookAtGO;
    public GameObject RotationGO;

    public bool LookBool;

    public void LookAtFunction()
    {
        // Uses this object's own height so the turn stays level, then adds a 180-degree yaw flip
        // so the object ends up facing directly away from the target.
        Vector3 targetPosition = new Vector3(LookAtGO.transform.position.x, this.transform.position.y, LookAtGO.transform.position.z);
        this.gameObject.transform.LookAt(targetPosition);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - 180, transform.eulerAngles.z);
    }

    void Update()
    {
        if (LookBool)
        {
            // RotationGO takes the full look rotation, and only its yaw is copied here, so this
            // object turns without tilting.
            RotationGO.transform.LookAt(LookAtGO.transform.position);

            gameObject.transform.eulerAngles = new Vector3(0, RotationGO.transform.eulerAngles.y, 0);

        }

    }

}
