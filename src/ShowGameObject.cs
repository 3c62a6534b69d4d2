/*
 * Show hides the hide list, skipping empty slots, then activates the show list, so an object in
 * both lists ends visible; TimeFreeze and NoTimeFreeze set the time scale to 0 or 1.
 */
using UnityEngine;

public class ShowGameObject : MonoBehaviour {

	public GameObject[] ShowGameObjectGO;
	public GameObject[] HideGameObjectsGO;

	public void Show(){

		for (int i = 0; i < HideGameObjectsGO.Length; i++) {
			if(HideGameObjectsGO[i]){
				HideGameObjectsGO[i].SetActive(false);
			}

		}


		for (int i = 0; i < ShowGameObjectGO.Length; i++) {
			ShowGameObjectGO[i].SetActive(true);
		}
	}

	public void TimeFreeze(){
		Time.timeScale = 0f;
		
	}

	public void NoTimeFreeze(){
	
		Time.timeScale = 1f;
	}
		
}
