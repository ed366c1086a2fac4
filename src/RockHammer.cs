/*
 * Swings this object by rotating its transform directly at AngularVelocity degrees per second, and
 * reverses the direction every PeriodTime seconds. InGameReset restores the pose, the speed and
 * the timer saved in Start.
 */
using UnityEngine;

public class RockHammer : MonoBehaviour {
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
		// The rotation is scaled by the fixed step so the rate stays per second. For example,
		// (0,90,0) turns 1.8 degrees in each 0.02 s step.
		transform.Rotate(AngularVelocity * Time.fixedDeltaTime);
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
