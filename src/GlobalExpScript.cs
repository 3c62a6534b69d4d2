using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Shows "Experience" with dots as thousands separators for up to 8 digits, e.g. 1234567 becomes
/// "1.234.567". Longer numbers get no dots.
/// </summary>
public class GlobalExpScript : MonoBehaviour {

	private string GoldString;
	private int StringINt;
	private string showGold;
	
	void Start()
	{

		int Gold = ObscuredPrefs.GetInt("Experience");
		
		GoldString = Gold.ToString();
		
		StringINt = GoldString.Length;
			
		for (int i = 0; i < GoldString.Length; i++)
		{
			
			// showGold starts null, and string concatenation treats that as empty.
			showGold += GoldString[i];
			
			if (StringINt == 4 && i == 0)
			{
				showGold += ".";
			}
			
			if (StringINt == 5 && i == 1)
			{
				
				showGold += ".";
			}
			
			if (StringINt == 6 && i == 2)
			{
				showGold += ".";
			}
			
			if (StringINt == 7)
			{
				if (i == 0)
				{
					showGold += ".";
				}
					
				
				if (i == 3)
				{
					showGold += ".";
				}
				
			}
			
			
			if (StringINt == 8) 
			{
				if (i == 1)
				{
					showGold += ".";
				}
					
				if (i == 4)
				{
					showGold += ".";
				}
				
			}
			
		}
		
		this.GetComponent<Text>().text = showGold;
	}
}
