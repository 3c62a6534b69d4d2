/*
 * Lets the player cycle a tattoo overlay and a clothing texture on PlayerMesh, saving each choice
 * in ObscuredPrefs. Start builds the names Cloth0 to Cloth19, marks the first five as owned,
 * gathers the owned names into AvaibleCloth and applies the saved tattoo and cloth textures. The
 * tattoo swaps wrap over 0 to 5 and write "Tattoos". The cloth swaps step through AvaibleCloth and
 * save the matching position in AllAvaibleCloth under "Cloth", which is the form Start reads back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ClothesTattosCustom : MonoBehaviour 
{
	public GameObject PlayerMesh;

	public int TattosCounter;

	public int ShortLengthInt;
	public  Text ShortText;
	public int ClothCounter;

	public List<string> AllAvaibleCloth = new List<string>();
	public List<string> AvaibleCloth = new List<string>();
	
	void Start()
	{

		//Init Obscured Pref
		TattosCounter = ObscuredPrefs.GetInt("Tattoos");


		for (int A = 0; A <= 19; A++)
		{      
			AllAvaibleCloth.Add("Cloth" + A.ToString());
		}   

		// Re-marked on every Start, so cloths 0 to 4 are always owned and AvaibleCloth is never
		// empty.
		ObscuredPrefs.SetInt(AllAvaibleCloth[0] + "Store", 1);
		ObscuredPrefs.SetInt(AllAvaibleCloth[1] + "Store", 1);
		ObscuredPrefs.SetInt(AllAvaibleCloth[2] + "Store", 1);
		ObscuredPrefs.SetInt(AllAvaibleCloth[3] + "Store", 1);
		ObscuredPrefs.SetInt(AllAvaibleCloth[4] + "Store", 1);
		
		for (int i = 0; i < AllAvaibleCloth.Count; i++)
		{      
			// A cloth counts as owned only when its "<name>Store" key holds exactly 1; the list
			// keeps AllAvaibleCloth's order.
			if(ObscuredPrefs.GetInt(AllAvaibleCloth[i] + "Store") == 1)
			{     
				AvaibleCloth.Add(AllAvaibleCloth[i]);
			}
		}

		Texture hand = Resources.Load("Tattoos/Tattoo" + TattosCounter.ToString()) as Texture;
		// Material 0 carries the tattoo in its _Overlay2 slot, while material 1 carries the
		// clothing as _MainTex.
		PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2",hand);

		Texture Clothes = Resources.Load("Cloth/Cloth" + ObscuredPrefs.GetInt("Cloth").ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_MainTex",Clothes);
		// The stored "Cloth" value is the cloth number, i.e. a position in AllAvaibleCloth;
		// ClothCounter is that cloth's position in AvaibleCloth.
		ClothCounter = AvaibleCloth.IndexOf(AllAvaibleCloth[ObscuredPrefs.GetInt("Cloth")]);
	}

	public void TattosSwapLeft()
	{
		TattosCounter--;
		// Wraps below 0 to 5, giving six tattoos, Tattoo0 to Tattoo5.
		if(TattosCounter < 0)
		{
			TattosCounter = 5;
		}

		ObscuredPrefs.SetInt("Tattoos", TattosCounter);
		Texture tex = Resources.Load("Tattoos/Tattoo" + TattosCounter.ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2",tex);
	}

	public void TattosSwapRight()
	{
		TattosCounter++;
		if(TattosCounter > 5)
		{
			TattosCounter = 0;
		}
		
		ObscuredPrefs.SetInt("Tattoos", TattosCounter);
		Texture tex = Resources.Load("Tattoos/Tattoo" + TattosCounter.ToString()) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[0].SetTexture("_Overlay2",tex);
	}

	public void ClothSwapLeft()
	{
		ClothCounter--;
		if(ClothCounter < 0)
		{
			// Wraps to the last owned cloth; with five owned, stepping left from 0 lands on 4.
			ClothCounter = AvaibleCloth.Count - 1;
		}



		// Maps the position in the owned list back to the cloth number that Start expects in the
		// "Cloth" key.
		for (int i = 0; i < AllAvaibleCloth.Count; i++)
		{  
			if(AllAvaibleCloth[i] == AvaibleCloth[ClothCounter])
			{
				ObscuredPrefs.SetInt("Cloth",i);
			}
		}
		
		Debug.Log(ClothCounter);
		Texture tex = Resources.Load("Cloth/" + AvaibleCloth[ClothCounter]) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_MainTex",tex);
	}

	public void ClothSwapRight()
	{
		ClothCounter++;
		if(ClothCounter > AvaibleCloth.Count - 1)
		{
			ClothCounter = 0;
		}
		
		

		for (int i = 0; i < AllAvaibleCloth.Count; i++)
		{  
			if(AllAvaibleCloth[i] == AvaibleCloth[ClothCounter])
			{
				ObscuredPrefs.SetInt("Cloth",i);
			}
		}

		Texture tex = Resources.Load("Cloth/" + AvaibleCloth[ClothCounter]) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[1].SetTexture("_MainTex",tex);
	}
}
