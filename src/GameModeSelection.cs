/*
 * Drives a location picker. The swipe methods step LocationInt with wraparound over Locations,
 * show only the chosen one, save it as "LocationDesign", set the "Weather" key and show an EXP
 * lock notice for the higher tiers. Start loads the saved index and the player's EXP, then calls
 * SwipeLeft and SwipeRight, so the index ends unchanged but all visibility, weather and lock state
 * is applied.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class GameModeSelection : MonoBehaviour 
{
	public int LocationInt;
	public GameObject[] Locations;

	// if Locked
	public GameObject LocationUnlockGO;

	/// <summary>
	/// Read once in Start, so EXP gained while this scene is open does not change the lock notices.
	/// </summary>
	int CurrentEXP;

	public Text UnlockedText;

	void Start () 
	{
		LocationInt = ObscuredPrefs.GetInt("LocationDesign");
		CurrentEXP = ObscuredPrefs.GetInt("Experience");

		ObscuredPrefs.SetInt("Weather",0);
		SwipeLeft();
		// With a saved index of 0, SwipeLeft wraps to the last location and SwipeRight wraps back
		// to 0.
		SwipeRight();
	}

	public void SwipeLeft()
	{

			LocationInt--;
			if (LocationInt < 0) 
			{
				LocationInt = Locations.Length - 1;
			}	

			for (int i = 0; i < Locations.Length; i++)
			{
				Locations[i].SetActive(false);
				// Saved on every pass with the same value; the chosen index is stored even when
				// its lock notice is shown.
				ObscuredPrefs.SetInt("LocationDesign",LocationInt);
			}

			// Indices 0-3 use weather 0 and are open. Indices 4-7 use weather 1 and show the lock
			// while EXP is below 15000. Indices 8 and up use weather 0 and show the lock below
			// 25000.
			if(LocationInt <= 3)
			{
				ObscuredPrefs.SetInt("Weather",0);
				LocationUnlockGO.SetActive(false);
			}

			if(LocationInt > 3 && LocationInt <= 7)
			{
				ObscuredPrefs.SetInt("Weather",1);
				if(CurrentEXP < 15000)
				{
					LocationUnlockGO.SetActive(true);
					UnlockedText.text = "Unlocked with 15.000 EXP";
				}

				else
				{
					LocationUnlockGO.SetActive(false);
				}
			}

			if(LocationInt > 7)
			{
				ObscuredPrefs.SetInt("Weather",0);
				if(CurrentEXP < 25000)
				{
					LocationUnlockGO.SetActive(true);
					UnlockedText.text = "Unlocked with 25.000 EXP";
				}
				
				else
				{
					LocationUnlockGO.SetActive(false);
				}
			}
			Locations[LocationInt].SetActive(true);
	}

	public void SwipeRight()
	{
			LocationInt++;
			if (LocationInt > Locations.Length - 1) 
			{
				LocationInt = 0;
			}	
			
			for (int i = 0; i < Locations.Length; i++)
			{
				Locations[i].SetActive(false);
				ObscuredPrefs.SetInt("LocationDesign",LocationInt);
			}

		// Same tiers and thresholds as in SwipeLeft.
		if(LocationInt <= 3)
		{
			ObscuredPrefs.SetInt("Weather",0);
			LocationUnlockGO.SetActive(false);
		}
		
		if(LocationInt > 3 && LocationInt <= 7)
		{
			ObscuredPrefs.SetInt("Weather",1);
			if(CurrentEXP < 15000)
			{
				LocationUnlockGO.SetActive(true);
				UnlockedText.text = "Unlocked with 15.000 EXP";
			}
			
			else
			{
				LocationUnlockGO.SetActive(false);
			}
		}
		
		if(LocationInt > 7)
		{
			ObscuredPrefs.SetInt("Weather",0);
			if(CurrentEXP < 25000)
			{
				LocationUnlockGO.SetActive(true);
				UnlockedText.text = "Unlocked with 25.000 EXP";
			}
			
			else
			{
				LocationUnlockGO.SetActive(false);
			}
		}
			Locations[LocationInt].SetActive(true);
		
	}

}
