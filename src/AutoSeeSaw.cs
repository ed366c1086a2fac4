/*
 * Spins the attached rigidbody at AngularVelocity and flips the sign of that velocity every
 * PeriodTime seconds, so the object rocks back and forth. InGameReset restores the pose, the
 * velocity and the timer that Start captured.
 */
using UnityEngine;

public class AutoSeeSaw : MonoBehaviour {
	public Vector3 AngularVelocity;
	public float PeriodTime;
	private float LastChangeTime;
	private Vector3 initialeularangle;
	private Vector3 initialposition;
	private Vector3 initialangularvelocity;
	
	private void Start () {
		LastChangeTime = Time.time;
		initialeularangle = transform.eulerAngles;
		initialposition = transform.position;
		initialangularvelocity = AngularVelocity;
		
	}
	
	private void FixedUpdate () {
		// The velocity is reassigned on every physics step, so spin added by collisions is
		// overwritten.
		rigidbody.angularVelocity = AngularVelocity;
		
		if (Time.time > LastChangeTime + PeriodTime)
		{
			this.AngularVelocity = -AngularVelocity;
			LastChangeTime = Time.time;
		}
	}
	public void InGameReset()
	{
		LastChangeTime = Time.time;
		transform.eulerAngles = initialeularangle;
		transform.position = initialposition;
		this.AngularVelocity = initialangularvelocity;
	}
}
