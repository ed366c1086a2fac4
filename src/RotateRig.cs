/*
 * Holds the rigidbody's spin at AngularVelocity, in radians per second, by reassigning it on every
 * physics step.
 */
using UnityEngine;

public class RotateRig : MonoBehaviour {
	 public Vector3 AngularVelocity;
	
	private Rigidbody rig;
	
	private void Start () {
		rig = rigidbody;
	}
	
	private void FixedUpdate () {
		rig.angularVelocity = AngularVelocity;
	}
}
