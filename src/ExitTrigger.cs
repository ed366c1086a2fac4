/*
 * Opens TargetDoor each time a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ExitTrigger : MonoBehaviour {

	public Door TargetDoor;
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			TargetDoor.Trigger();
		}
	}
}
