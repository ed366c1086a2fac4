/*
 * Halts TargetBridge when a game object named Board enters this trigger.
 */
using UnityEngine;

public class BridgeStopTrigger : MonoBehaviour {
	public Bridge TargetBridge;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name.Equals("Board")){
			TargetBridge.Stop();
		}
	}
}
