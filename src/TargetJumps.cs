using UnityEngine;

//This Script let the targets hit animation loop.
	public class TargetJumps : MonoBehaviour {

		private int CounterInt;

		public GameObject[] Targets;

		private float Timer;

		void Update(){

			//The Counter is small than the Array will be.
			if(CounterInt < Targets.Length){

				Timer += Time.deltaTime;

				// Every 0.4 s exactly one target is shown and the rest are hidden, so 3 targets
				// make a 1.2 s cycle. An empty array shows nothing.
				if(Timer > 0.4f){
				
					for(int i = 0; i < Targets.Length; i++){
						Targets[i].SetActive(false);

					}//End of For-Loop

					Targets[CounterInt].SetActive(true);
					Timer = 0;

					CounterInt++;
				}

			}else{
			//The Counter is bigger than the Array is, so the Array and Counter starts and goes from the beginning.
				CounterInt = 0;
			}

		}//End of Update() Function

}//End of TargetJumps Class
