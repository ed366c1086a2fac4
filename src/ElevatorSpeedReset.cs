/*
 * Stops an Elevator when its floor collider, named ElevatorFloor, enters this trigger while moving
 * downward.
 */
using UnityEngine;

public class ElevatorSpeedReset : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.name == "ElevatorFloor"){
			if(other.rigidbody.velocity.y<0){
				other.GetComponent<Elevator>().SpeedReset();
			}
		}
	}
}
