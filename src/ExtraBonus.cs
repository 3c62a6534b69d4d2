/*
 * Reports a scored hit to StartScript. SendScore passes on the hit's multiplier, shows the final
 * target marker with extra effects for higher multipliers, optionally grants extra time or sets
 * the tutorial corner flag, plays both goal sounds and finally calls ScoreFunc.
 */
using UnityEngine;

public class ExtraBonus : MonoBehaviour {

	public GameObject GoaldSoundCheering;
	public bool BonusTime;
	public bool Wheel;
	public GameObject ParticleGO;
	public GameObject GoalSoundGO;
	public StartScript StartScript;
	public int MultiPlikator;
	public SpriteRenderer FinalTargetSprite;
	public bool TutorialBool;
	public GameObject FinalParticleEffectOrange;
	public GameObject FinalParticleEffectRed;
	public GameObject ExtraParticleSoundGO;

	public void SendScore()
	{
		// Set first, so the multiplier is already in place when ScoreFunc runs at the end.
		StartScript.MultiplikatorInt = MultiPlikator;

		if (MultiPlikator == 1)
		{
			FinalTargetSprite.color = new Color(1,0.5176471f,0,0);
			FinalTargetSprite.gameObject.SetActive(true); 
		}

		// Multiplier 2 adds a sound and the orange burst, and 3 the red one; values outside 1 to 3
		// show no marker at all.
		if (MultiPlikator == 2)
		{
			FinalTargetSprite.color = new Color(1,0.5176471f,0,0);
			FinalTargetSprite.gameObject.SetActive(true); 
			ExtraParticleSoundGO.GetComponent<PlaySingleSound>().PlaySound();
			FinalParticleEffectOrange.GetComponent<ParticleSystem>().Play();
		}

		if (MultiPlikator == 3)
		{
			FinalTargetSprite.color = new Color(1,0.5176471f,0,0);
			FinalTargetSprite.gameObject.SetActive(true); 
			ExtraParticleSoundGO.GetComponent<PlaySingleSound>().PlaySound();
			FinalParticleEffectRed.GetComponent<ParticleSystem>().Play();
		}

		if(BonusTime)
		{
			StartScript.ExtraTimeFunc();
		}

		if(TutorialBool)
		{
			StartScript.CornerHittedBool = true;
		}

		GoaldSoundCheering.GetComponent<PlaySingleSound>().PlaySound();
		GoalSoundGO.GetComponent<PlaySingleSound>().PlaySound();
		StartScript.ScoreFunc();
	}
}
