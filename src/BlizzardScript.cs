/*
 * Plays a 32-frame texture sequence on a shared UI material, stepping one frame every 0.05 seconds
 * while the object is active. BlizzardFunc activates the object, which lets Update run, and its
 * coroutine shows the current frame after a short wait. A separate method plays a lightning clip
 * through the attached AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlizzardScript : MonoBehaviour
{
    public Texture[] BlizzardTexture;
    public Image BlizTexture2;
    public Material UiMaterial;
    int CounterInt;
    float Timer;
    public bool BigEffectBool;
    public AudioClip LightningBoltSound;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // CounterInt is never reset, so the sequence runs once per component lifetime, and
        // BlizzardTexture must hold at least 32 textures. 32 frames at 0.05 s each take about 1.6
        // seconds.
        if (CounterInt < 32)
        {
            Timer += +Time.deltaTime;
            if (Timer > 0.05f)
            {

                UiMaterial.mainTexture = BlizzardTexture[CounterInt];
                Timer = 0;
                CounterInt += 1;
            }
        }
    }

    public void BlizzardFunc()
    {

        gameObject.SetActive(true);
        StartCoroutine(Diashow());


    }

    public void PlayLightingBoltSound()
    {
        gameObject.GetComponent<AudioSource>().clip = LightningBoltSound;
        gameObject.GetComponent<AudioSource>().Play();
    }

    IEnumerator Diashow()
    {
        yield return new WaitForSeconds(0.05f);
        UiMaterial.mainTexture = BlizzardTexture[CounterInt];
    }
}
