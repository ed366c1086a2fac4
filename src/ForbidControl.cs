/*
 * When the Player enters this trigger, it sets the game manager's state to pause and sets
 * BallMoved.
 */
using UnityEngine;

public class ForbidControl : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			MarchForwardGameManager.instance.GameState=BaseGameManager.GameState_Pause;
			MarchForwardGameManager.instance.BallMoved=true;
		}
	}
}
