/*
 * Enables the Animator on SecondGO so its animation can start.
 */
using UnityEngine;

public class PaperAnimation : MonoBehaviour {

    public GameObject SecondGO; 

    public void AcitvateSecondObject()
    {
        SecondGO.GetComponent<Animator>().enabled = true;
    }
}
