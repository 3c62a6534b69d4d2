/*
 * Slows the ball when it enters this trigger and plays a sound, damping its horizontal velocity
 * while keeping vertical motion.
 */
using UnityEngine;

public class SlowDownGoalKeeper : MonoBehaviour
{
    public float StrengthSlowDownF;
    public GameObject PlayerGO;
    public PlaySingleSound Single;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 10)
        {
            if (other.gameObject.name == "Ball")
            {
                // Both x and z are divided by StrengthSlowDownF, and 4 is then added to z. For
                // example, velocity (6, 2, -20) with strength 2 becomes (3, 2, -6).
                other.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(other.gameObject.GetComponent<Rigidbody>().velocity.x / StrengthSlowDownF, other.gameObject.GetComponent<Rigidbody>().velocity.y, other.gameObject.GetComponent<Rigidbody>().velocity.z / StrengthSlowDownF + 4);
                Single.PlaySound();


            }
        }
    }
}
