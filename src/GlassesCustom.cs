/*
 * Lets the player pick glasses, where counter 0 means none and hides GlassesGO. Start unlocks
 * "GlassesN" for each neededEXP threshold the saved EXP reaches, gathers the unlocked names into
 * AvaibleGlasses and applies the saved choice. The swap methods cycle over 0 to
 * AvaibleGlasses.Count, save "Glass" and load the matching texture.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlassesCustom : MonoBehaviour {

	public GameObject GlasseMesh;
	public GameObject GlassesGO;
	
	public int GlassCounter;

	public List<string> AllGlasses = new List<string>();
	public List<string> AvaibleGlasses = new List<string>();
	public List<int> neededEXP = new List<int>();
	
	// Use this for initialization
	void Start ()
	{
		GlassCounter = ObscuredPrefs.GetInt("Glass");
		if(GlassCounter == 0)
		{
			GlassesGO.SetActive(false);
		}
		else
		{
			GlassesGO.SetActive(true);
		}

		int CurrentEXP = ObscuredPrefs.GetInt("Experience");

		// Entry A unlocks key number A+1; unlocks are only set here and never cleared.
		for (int A = 0; A < neededEXP.Count; A++)
		{      
			if(CurrentEXP >= neededEXP[A])
			{
				ObscuredPrefs.SetInt("Glasses" + (A+1),1);
			}
		}

		for (int A = 0; A < AllGlasses.Count; A++)
		{      


			if(ObscuredPrefs.GetInt("Glasses" + (A+1).ToString()) == 1)
			{     
				AvaibleGlasses.Add(AllGlasses[A]);
			}
		}



		Texture hand = Resources.Load("Glasses/Glasses" + GlassCounter.ToString()) as Texture;
		GlasseMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex",hand);
	}

	public void SkinSwapLeft()
	{
		GlassCounter--;
		if(GlassCounter < 0)
		{
			// The range includes Count because 0 is reserved for no glasses; with three available
			// the cycle runs 0, 1, 2, 3.
			GlassCounter = AvaibleGlasses.Count;
		}
		
		if(GlassCounter == 0)
		{
			GlassesGO.SetActive(false);
		}
		else
		{
			GlassesGO.SetActive(true);
		}



		ObscuredPrefs.SetInt("Glass", GlassCounter);
		// A texture is loaded even for 0, while the glasses object is hidden.
		Texture tex = Resources.Load("Glasses/Glasses" + GlassCounter.ToString()) as Texture;
		GlasseMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex",tex);
	}

	public void SkinSwapRight()
	{
		GlassCounter++;
		if(GlassCounter > AvaibleGlasses.Count)
		{
			GlassCounter = 0;
		}
		
		if(GlassCounter == 0)
		{
			GlassesGO.SetActive(false);
		}
		else
		{
			GlassesGO.SetActive(true);
		}


		ObscuredPrefs.SetInt("Glass", GlassCounter);
		Texture tex = Resources.Load("Glasses/Glasses" + GlassCounter.ToString()) as Texture;
		GlasseMesh.GetComponent<Renderer>().materials[0].SetTexture("_MainTex",tex);
	}
}
