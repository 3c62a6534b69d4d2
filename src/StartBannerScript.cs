using UnityEngine;
using UnityEngine.UI;

public class StartBannerScript : MonoBehaviour {

	//Texts target value, next target, level
	public Text Score_Text;
	public Text Next_Target_Text;
	public Text Level_Text;

	// Use this for initialization
	void Start () {
		Score_Text.text = "1000";
		Next_Target_Text.text = "1250";
		Level_Text.text = "1";
	}
	

}
