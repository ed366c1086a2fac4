/*
 * Works like BoostArea, but the impulse follows the forward axis of the Dir transform.
 */
using UnityEngine;

public class Spring : MonoBehaviour {

	public float ForceAdded;
	public Transform Dir;
	Collider co;
	
	float timer = 0.1f;
	bool Available = true;
	void OnTriggerEnter(Collider other){
		Rigidbody rig = other.GetComponent<Rigidbody>();
		if(rig){
			co = other;
			if(Available){
				Available = false;
				Invoke("AddForce",0.05f);
				// Entries within 0.1 s of a launch are ignored. The impulse lands 0.05 s after
				// entry, on the most recently recorded rigidbody collider.
				Invoke("ResetAvailable",timer);
			}
			
		}
	}
	void AddForce(){
		co.rigidbody.AddForce(Dir.forward * ForceAdded,ForceMode.Impulse);
	}
	void ResetAvailable(){
		Available = true;
	}
}
