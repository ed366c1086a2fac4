/*
 * In Start, gives the attached rigidbody an angular velocity of one radian per second about the
 * world up axis.
 */
using UnityEngine;

public class RotatePlate : MonoBehaviour {
	public Vector3 RotateTorque;
	public bool Clockwise;
	private Rigidbody rig;
	
	private void Start () {
		rig = transform.GetComponent<Rigidbody>();
		rig.angularVelocity = Vector3.up;
	}
	
	private void Update () {
	
	}
}
