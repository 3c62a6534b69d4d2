using UnityEngine;
using UnityEngine.UI;

public class SendPointsBack : MonoBehaviour {

	public int Points;
	public Text ScoreText;

	//Called by the animation event at the end of the points animation
	public void SendPoints () {
		int Score;
		int.TryParse (ScoreText.text, out Score);
		ScoreText.text = (Score + Points).ToString ();
	}
}
