/*
 * Button hook that asks the StartMultiPlayerGame component on MainScripts to begin a multiplayer
 * game.
 */
using UnityEngine;

public class SendMultiPlayerStart : MonoBehaviour {

public GameObject MainScripts;

	public void Send_MultiPlayer_Start() {

MainScripts.GetComponent <StartMultiPlayerGame>().Start_MultiPlayer_GameNow();

	}
}
