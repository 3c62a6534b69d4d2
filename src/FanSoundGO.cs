using UnityEngine;

/// <summary>
/// Plays a crowd reaction on this object's AudioSource by swapping its clip to cheering or booing;
/// each call restarts playback.
/// </summary>
public class FanSoundGO : MonoBehaviour {
	
	public AudioClip Cheering;
	public AudioClip Boo;

	public void CheeringSoundFunc()
	{
		this.gameObject.GetComponent<AudioSource>().clip = Cheering;
		this.gameObject.GetComponent<AudioSource>().Play();
	}

	public void BooSoundFunc()
	{
		this.gameObject.GetComponent<AudioSource>().clip = Boo;
		this.gameObject.GetComponent<AudioSource>().Play();
	}
}
