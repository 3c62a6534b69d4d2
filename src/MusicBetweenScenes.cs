/*
 * Keeps one looping music object alive across scenes and removes it in scenes that should have no
 * music loop.
 */
using UnityEngine;

public class MusicBetweenScenes : MonoBehaviour 
{

	public bool MusicLoopSceneBool; 
	public GameObject InstantiateGO; 
	
	void Awake()
	{
		
		if(MusicLoopSceneBool == true)
		{ 
		// Instantiated copies get "(Clone)" added to their name, which is what this search relies
		// on to avoid a second loop.
		GameObject OldLoop = GameObject.Find("LoopSound(Clone)");
		
		if(!OldLoop)
		{ 
		GameObject newLoop = Instantiate(InstantiateGO, transform.position, transform.rotation) as GameObject; 
		DontDestroyOnLoad(newLoop.gameObject); 
		}
		}
		else
		{ 
			GameObject OldLoop = GameObject.Find("LoopSound(Clone)"); 
			Destroy(OldLoop); 
		}
	}

}
