/*
 * Plays the assigned clip once at full volume on this object's AudioSource.
 */
using UnityEngine;



public class PlaySingleSound : MonoBehaviour {
    
    public AudioClip PlaySoundClip;
    

    public void PlaySound(){
        GetComponent<AudioSource>().PlayOneShot(PlaySoundClip, 1);
    }
}
