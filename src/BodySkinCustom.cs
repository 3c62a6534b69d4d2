/*
 * Keeps a skin index from 0 to 9 in ObscuredPrefs "Skins". It applies the texture "Skins/Skin N"
 * from Resources to the _DiffuseBase slot of the player mesh's first material, both at start and
 * each time a swap button steps the index.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BodySkinCustom : MonoBehaviour {

	public GameObject PlayerMesh;
	public GameObject PlayerGO;
	public int SkinsCounter;
	// Use this for initialization
	void Start () {
	
		SkinsCounter = ObscuredPrefs.GetInt ("Skins");

		Texture myTexture  = Resources.Load ("Skins/Skin " + SkinsCounter) as Texture;
		PlayerMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_DiffuseBase", myTexture);
	}

	public void SkinSwapLeft () {

		SkinsCounter = SkinsCounter - 1;

		// Stepping left from 0 gives -1, which wraps to 9.
		if (SkinsCounter < 0) {
			SkinsCounter = 9;

		}


		ObscuredPrefs.SetInt ("Skins", SkinsCounter);

		Texture myTexture  = Resources.Load ("Skins/Skin " + SkinsCounter) as Texture;
		PlayerMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_DiffuseBase", myTexture);

	}

	public void SkinSwapRight () {

		SkinsCounter = SkinsCounter + 1;

		// Stepping right from 9 wraps to 0, so the index always names one of the ten skins.
		if (SkinsCounter > 9) {
			SkinsCounter = 0;

		}


		ObscuredPrefs.SetInt ("Skins", SkinsCounter);

		Texture myTexture  = Resources.Load ("Skins/Skin " + SkinsCounter) as Texture;
		PlayerMesh.GetComponent<Renderer> ().materials [0].SetTexture ("_DiffuseBase", myTexture);
	}

}
