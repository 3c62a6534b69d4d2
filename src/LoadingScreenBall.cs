/*
 * Applies the player's chosen ball texture to a shared material when the loading screen starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadingScreenBall : MonoBehaviour {

    public int YourBallInt;
    public Material ChangeBallMaterial;

    public List<GameObject> AllAvaibleBalls = new List<GameObject>();

    void Start()
    {
        YourBallInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("YourCurrentBall");

        // The stored index selects an entry in AllAvaibleBalls and must be inside the list. The
        // texture is loaded from Resources under "Balls/" plus that ball's SuperBall.TextureName,
        // and because the material is shared, every renderer using it changes.
        ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Balls/" + AllAvaibleBalls[YourBallInt].GetComponent<SuperBall>().TextureName) as Texture);
    }

	
}
