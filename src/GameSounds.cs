/*
 * Plays the start, end, ice-time and end-beep clips as one-shots at full volume on this object's
 * AudioSource, so overlapping calls layer rather than cut each other off.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour {

	public AudioClip StartSound;
	public AudioClip EndSound;
	public AudioClip IceTimeSound;
	public AudioClip EndBeepSound;
	
	public void PlayStartSoundF()
	{
		GetComponent<AudioSource>().PlayOneShot(StartSound, 1);
	}
	
	public void PlayEndSoundF()
	{
		GetComponent<AudioSource>().PlayOneShot(EndSound, 1);
	}
	
	public void PlayIceTimeSoundF()
	{
		GetComponent<AudioSource>().PlayOneShot(IceTimeSound, 1);
	}

	public void BeepSound()
	{
		GetComponent<AudioSource>().PlayOneShot(EndBeepSound, 1);
	}
}
