/*
 * Loads an avatar URL from ObscuredPrefs and, if it is non-empty, downloads the image and shows it
 * as a sprite on G_Play_Image.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class UrlScript : MonoBehaviour {
	string Avatar_URL2;

	public Image G_Play_Image;
	
	Texture2D MyAvatar;

	bool once;

	// Use this for initialization
	void Start () {

			Avatar_URL2 = ObscuredPrefs.GetString ("MyUrl");

			if (once == false) {
				if (Avatar_URL2 != string.Empty && Avatar_URL2 != null)
					StartCoroutine (Get_Other_Player_Image (Avatar_URL2));
			}

	}

	IEnumerator Get_Other_Player_Image(string Avatar_URL)
	{
		if (once == false) {
			// Repeats the download until a sprite has been assigned. The once flag ends the loop
			// and stops Start from launching the download again.
			while (once == false) {

				if (once == false) {
					WWW www = new WWW (Avatar_URL);
						
						yield return www;
						MyAvatar = www.texture;
						
						// The sprite covers the whole texture, with its pivot at the center (.5,
						// .5).
						G_Play_Image.sprite = Sprite.Create (MyAvatar, new Rect (0, 0, MyAvatar.width, MyAvatar.height), new Vector2 (.5f, .5f));
						G_Play_Image.color = Color.white;

						if (G_Play_Image.sprite) {
							once = true;
						}
				}

			}
		}
		
	}
}
