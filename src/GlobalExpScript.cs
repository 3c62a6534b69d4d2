/*
 * Shows the saved experience on this object's Text and inserts dots as thousands separators for
 * numbers of 4 to 8 digits; other lengths appear unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalExpScript : MonoBehaviour {

	private string ExpString;
	private int ExpLength;
	private string showExp;
	
	void Start()
	{

		int Exp = ObscuredPrefs.GetInt("Experience");
		
		ExpString = Exp.ToString();
		
		ExpLength = ExpString.Length;
			
		for (int i = 0; i < ExpString.Length; i++)
		{
			
			// showExp starts null, and string concatenation treats that as empty.
			showExp += ExpString[i];
			
			// Each rule puts a dot after the digit that leaves a multiple of three digits to its
			// right, so 12345 becomes 12.345.
			if (ExpLength == 4 && i == 0)
			{
				showExp += ".";
			}
			
			if (ExpLength == 5 && i == 1)
			{
				
				showExp += ".";
			}
			
			if (ExpLength == 6 && i == 2)
			{
				showExp += ".";
			}
			
			// Seven digits need two dots, so 1234567 becomes 1.234.567.
			if (ExpLength == 7)
			{
				if (i == 0)
				{
					showExp += ".";
				}
					
				
				if (i == 3)
				{
					showExp += ".";
				}
				
			}
			
			
			if (ExpLength == 8) 
			{
				if (i == 1)
				{
					showExp += ".";
				}
					
				if (i == 4)
				{
					showExp += ".";
				}
				
			}
			
		}
		
		this.GetComponent<Text>().text = showExp;
	}
}
