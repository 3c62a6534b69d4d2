/*
 * Turns this object's AudioSource off when the stored MusicOn value is 2 and on for any other
 * value.
 */
using UnityEngine;

public class MusicOFFCheck : MonoBehaviour 
{

	public bool NoMusicBool; 
	
	void  Start()
	{
		if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("MusicOn") == 2)
		{
			GetComponent<AudioSource>().enabled = false; 
		}
		else
		{ 
			GetComponent<AudioSource>().enabled = true; 
		}
		
		
	}
	
}
