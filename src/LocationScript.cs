/*
 * Sets up the sky object and goalkeeper skin in Awake, before other scripts' Start, based on the
 * stored location design and game mode.
 */
using UnityEngine;
using UnityEngine.UI;


public class LocationScript : MonoBehaviour
{

    public int LocationInt;

    public Material GoalKeeperMaterial;

    public GameObject SkySnowGO;
    public GameObject SkyNormalGO;

    void Awake()
    {
        LocationInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LocationDesign");


        int myCurrentGameMode = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("GameMode");

        int targetScoreStage = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("TargetScoreStage");

        // In mode 2, target-score stages 70 to 89 force location 8 with the snow sky and winter
        // skin. For example, stage 75 gives 8, while stage 90 falls through to the stored
        // location.
        if (targetScoreStage >= 70 && targetScoreStage < 90 && myCurrentGameMode == 2)
        {
            LocationInt = 8;
            if (LocationInt == 8)
            {
                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);

            }

        }

        else
        {
            // Location 0 gives the normal sky and location 1 the snow sky, both with the default
            // skin. Any other value leaves the sky and material as they are.
            if (LocationInt == 0)
            {
                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);

            }

            if (LocationInt == 1)
            {
                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);

            }

        }

    }
}
