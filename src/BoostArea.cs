/*
 * Gives a rigidbody that enters this trigger an impulse along this object's forward axis after a
 * short delay, then ignores new entries until a cooldown passes.
 */
using UnityEngine;

public class BoostArea : MonoBehaviour {

	bool Triggered;
	public float ForceAdded;
	Collider co;

	float timer = 0.1f;
	bool Available = true;
	void OnTriggerEnter(Collider other){
		Rigidbody rig = other.GetComponent<Rigidbody>();
		if(rig){
			co = other;
			if(Available){
				Available = false;
				// The impulse lands 0.05 s later on whichever rigidbody collider entered last,
				// because co is overwritten on every entry.
				Invoke("AddForce",0.05f);
				Invoke("ResetAvailable",timer);
			}

		}
	}
	void AddForce(){
		co.rigidbody.AddForce(transform.forward * ForceAdded,ForceMode.Impulse);
	}
	void ResetAvailable(){
		Available = true;
	}
}
