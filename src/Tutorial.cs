/*
 * Loops a three-slide tutorial: StartIt resets Stage and starts Slideshow, which shows one entry
 * of four parallel arrays at a time for three seconds each, then restarts itself.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	private int Stage;

	public GameObject[] Pictures;
	public GameObject[] Texts;
	public GameObject[] AnimationGO;
	public GameObject[] CounterText;

	public void StartIt(){
	
		Stage = 0;

		StartCoroutine(Slideshow());

	}

	IEnumerator Slideshow(){
		
		//Just a For Loop
		for (int i=0; i<Pictures.Length; i++) {

			// The loop bound comes from Pictures, so Texts, AnimationGO and CounterText need at
			// least as many entries, and every array needs at least three, since indices 0 to 2
			// are shown.
			Pictures[i].SetActive(false);
			Texts[i].SetActive(false);
			AnimationGO[i].SetActive(false);
			CounterText[i].SetActive(false);

		}
		
		Pictures[Stage].SetActive (true);
		Texts[Stage].SetActive (true);
		AnimationGO[Stage].SetActive (true);
		CounterText[Stage].SetActive (true);
		
		Stage++;
		
		yield return new WaitForSeconds(3f);

		//Just a For Loop
		for (int i=0; i<Pictures.Length; i++) {
			
			Pictures[i].SetActive(false);
			Texts[i].SetActive(false);
			AnimationGO[i].SetActive(false);
			CounterText[i].SetActive(false);
			
		}

		Pictures[Stage].SetActive (true);
		Texts[Stage].SetActive (true);
		AnimationGO[Stage].SetActive (true);
		CounterText[Stage].SetActive (true);

		Stage++;

		yield return new WaitForSeconds(3f);

		//Just a For Loop
		for (int i=0; i<Pictures.Length; i++) {
			
			Pictures[i].SetActive(false);
			Texts[i].SetActive(false);
			AnimationGO[i].SetActive(false);
			CounterText[i].SetActive(false);
			
		}
		
		Pictures[Stage].SetActive (true);
		Texts[Stage].SetActive (true);
		AnimationGO[Stage].SetActive (true);
		CounterText[Stage].SetActive (true);

		// Stage is 2 here because it advanced 0, 1, 2 above, so it goes back to 0 and, after three
		// more seconds, a new Slideshow repeats the cycle.
		if(Stage == 2){

			Stage = 0;

			yield return new WaitForSeconds(3f);
			
			StartCoroutine(Slideshow());

		}
		
	}

}
