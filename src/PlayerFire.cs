/*
 * Holds an inspector-set fire strength, defaulting to 500, and a color defaulting to red.
 */
using UnityEngine;


public class PlayerFire : MonoBehaviour
{
    public float fireStrength = 500.0F;
    public Color nextColor = Color.red;
    
}
