/*
 * Quits the running application when ExitGame is called.
 */
using UnityEngine;

public class EXITgame : MonoBehaviour 
{
	public void ExitGame()
	{
		Application.Quit();
	}

}
