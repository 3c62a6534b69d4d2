/*
 * Restores saved shadow and sound choices at startup and lets the options buttons toggle texture
 * quality, shadows and sound, saving each choice through ObscuredPrefs. Each toggle bumps its own
 * counter and reads its parity, so odd means the low, off or muted state and even means the high,
 * on or audible one. StartOption and EndOption pause and resume play by zeroing the time scale and
 * switching the MouseSwipe and ShootScript components on GameLogic, so they work as a pair. In
 * multiplayer, startup applies only the shadow choice and leaves sound and the labels alone.
 */
using UnityEngine;
using UnityEngine.UI;



public class OptionMenu : MonoBehaviour
{
    /// <summary>
    /// Click counter for the quality toggle; only its parity matters, with odd selecting low
    /// quality.
    /// </summary>
    public int FPSOn = 0;
    public GameObject FPSGO;
    public UnityEngine.UI.Text FPS_Text;
    public GameObject GameLogic;

    /// <summary>
    /// Objects shown or hidden with the shadow setting; empty or destroyed slots are skipped by the
    /// checks in the loops below.
    /// </summary>
    public GameObject[] ShadowGameObjects;
    public bool MultiPlayerBool = false;

    public int ShadowsInt = 0;
    public GameObject LightShadow;
    public GameObject Light;
    public UnityEngine.UI.Text Shadow_Text;

    public int SoundsInt = 0;
    public GameObject SoundGO;
    public UnityEngine.UI.Text Sound_Text;


    void Start()
    {
        // Any even stored value, including 0, means shadows on; Shadows saves its running count,
        // so a count of 3 restores as off.
        int Shadow = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Shadows");
        if (!MultiPlayerBool)
        {
            if (Shadow % 2 == 0)
            {
                for (int i = 0; i < ShadowGameObjects.Length; i++)
                {
                    if (ShadowGameObjects[i])
                    {
                        ShadowGameObjects[i].SetActive(true);
                    }
                }
                Shadow_Text.text = "SHADOW ON";
                QualitySettings.shadowDistance = 13f;
            }
            else
            {
                Shadow_Text.text = "SHADOW OFF";
                // A shadow distance of 0 leaves no range for shadows to be drawn in, while 13
                // brings them back near the camera.
                QualitySettings.shadowDistance = 0;
                for (int i = 0; i < ShadowGameObjects.Length; i++)
                {
                    if (ShadowGameObjects[i])
                    {
                        ShadowGameObjects[i].SetActive(false);
                    }
                }
            }

            int Sound = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Sounds");
            if (Sound % 2 == 0)
            {
                AudioListener.volume = 1f;
                Sound_Text.text = "SOUND ON";
            }
            else
            {
                Sound_Text.text = "SOUND OFF";
                AudioListener.volume = 0f;
            }
        }
        else
        {
            if (Shadow % 2 == 0)
            {
                for (int i = 0; i < ShadowGameObjects.Length; i++)
                {
                    if (ShadowGameObjects[i])
                    {
                        ShadowGameObjects[i].SetActive(true);
                    }
                }
                QualitySettings.shadowDistance = 13f;
            }
            else
            {
                QualitySettings.shadowDistance = 0;
                for (int i = 0; i < ShadowGameObjects.Length; i++)
                {
                    if (ShadowGameObjects[i])
                    {
                        ShadowGameObjects[i].SetActive(false);
                    }
                }
            }
        }
    }
    public void StartOption()
    {
        // A zero time scale halts time-based motion; EndOption sets it back to 1, not to any
        // earlier value.
        Time.timeScale = 0;
        GameLogic.GetComponent<MouseSwipe>().enabled = false;
        GameLogic.GetComponent<ShootScript>().enabled = false;
    }

    public void EndOption()
    {
        Time.timeScale = 1;
        GameLogic.GetComponent<MouseSwipe>().enabled = true;
        GameLogic.GetComponent<ShootScript>().enabled = true;
    }

    public void FPS()
    {
        FPSOn++;

        if (FPSOn % 2 != 0)
        {
            FPS_Text.text = "LOW QUALITY";
            // A limit of 1 skips the top mip level, giving half-resolution textures, and 0
            // restores full size.
            QualitySettings.masterTextureLimit = 1;
            // Stores 1 for low and 2 for high under QualitySettings; nothing in this class reads
            // that key back.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("QualitySettings", 1);
        }
        else
        {
            FPS_Text.text = "HIGH QUALITY";
            QualitySettings.masterTextureLimit = 0;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("QualitySettings", 2);
        }
    }

    public void Shadows()
    {
        ShadowsInt++;

        if (ShadowsInt % 2 != 0)
        {
            Shadow_Text.text = "SHADOW OFF";
            QualitySettings.shadowDistance = 0;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Shadows", ShadowsInt);
            for (int i = 0; i < ShadowGameObjects.Length; i++)
            {
                if (ShadowGameObjects[i])
                {
                    ShadowGameObjects[i].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < ShadowGameObjects.Length; i++)
            {
                if (ShadowGameObjects[i])
                {
                    ShadowGameObjects[i].SetActive(true);
                }
            }
            Shadow_Text.text = "SHADOW ON";
            QualitySettings.shadowDistance = 13f;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Shadows", ShadowsInt);
        }
    }

    public void Sounds()
    {
        SoundsInt++;

        if (SoundsInt % 2 == 0)
        {
            AudioListener.volume = 1f;
            Sound_Text.text = "SOUND ON";
            // Unlike Shadows, this stores a fixed 0 or 1 rather than the counter, and Start reads
            // it with the same parity test.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Sounds", 0);
        }
        else
        {
            Sound_Text.text = "SOUND OFF";
            AudioListener.volume = 0f;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Sounds", 1);
        }
    }
}
