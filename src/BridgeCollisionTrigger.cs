/*
 * Starts TargetBridge the first time a Player-tagged collider enters. It then stays latched until
 * a reset clears Triggered; InGameReset does so only when NeedReset is set.
 */
using UnityEngine;

public class BridgeCollisionTrigger : MonoBehaviour {

	public Bridge TargetBridge;
	bool Triggered;
	public bool NeedReset = true;
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player") && !Triggered){
			TargetBridge.Trigger();
			Triggered = true;
		}
	}
	public void InGameReset(){
		if(NeedReset){
			Triggered = false;
		}
	}
	public void Restart(){
		Triggered = false;
	}
}
