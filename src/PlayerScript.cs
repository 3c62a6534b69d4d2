/*
 * Receives animation events from the player's Animator and forwards them: the shooting frame calls
 * RealShoot, the final frame clears both shoot flags, and sounds and the win board are skipped
 * when Player2_Multiplayer_Bool is set.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
   
    public Animator PlayerAnim; 
    /// <summary>
    /// Although named after a script, this is a GameObject, and it must carry both ShootScript and
    /// StartScript components.
    /// </summary>
    public GameObject ShootScript;
    public bool StaysLeft = false;
    public bool StaysRight = false;
    public AudioClip LoosingSound;
    public AudioClip CheeringSound;
    public bool Player2_Multiplayer_Bool = false;

    public void PlayLoosingSound()
    {
        if (!Player2_Multiplayer_Bool)
        {
            GetComponent<AudioSource>().PlayOneShot(LoosingSound, 1);
        }
    }

    public void PlayWinningSound()
    {
        if (!Player2_Multiplayer_Bool)
        {
            GetComponent<AudioSource>().PlayOneShot(CheeringSound, 1);
        }
    }
    
    public void MoveBack()
    {
    }

    public void SlowDown()
    {
        PlayerAnim.SetFloat("Speed", 1f);
    }

    public void Start()
    {
       
        PlayerAnim.Play("StartIdle");
    }

    public void StartShootAnimation()
    {
        PlayerAnim.SetBool("ShootBool", true);

    }

    public void StartShootAnimationRight()
    {
        PlayerAnim.SetBool("ShootBoolRight", true);

    }

    public void ShootBallAnimation()
    {
        ShootScript.GetComponent<ShootScript>().RealShoot();
    }

    /// <summary>
    /// Clears both directions, so the next shot can start on whichever side StartShootAnimation or
    /// StartShootAnimationRight picks.
    /// </summary>
    public void EndOfAnimation()
    {
        PlayerAnim.SetBool("ShootBoolRight", false);
        PlayerAnim.SetBool("ShootBool", false);
    }

    public void SendAnimationWinBoard()
    {
        if (!Player2_Multiplayer_Bool)
        {
            ShootScript.GetComponent<StartScript>().StartWinboard(); 
        }
    }
}
