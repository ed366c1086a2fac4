/*
 * Pushes each rigidbody staying inside this trigger along WindDir scaled by WindForce, but only
 * while Triggered is set.
 */
using UnityEngine;

public class AddForceZone : MonoBehaviour {

	public Vector3 WindDir;
	public float WindForce;
	public bool Triggered;
	Rigidbody rig;
	void OnTriggerStay(Collider other){
		rig = other.GetComponent<Rigidbody>();
		if(rig && Triggered){
			rig.AddForce(WindDir*WindForce,ForceMode.Force);
		}
	}
}
