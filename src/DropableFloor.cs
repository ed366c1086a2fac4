/*
 * A floor piece that Trigger arms by recording the hit time. Repeated Trigger calls keep the first
 * hit time. Update frees the rigidbody constraints and turns on gravity once BeforeDropTime has
 * passed, and deactivates the piece once LifeTime has passed. Restart always puts back the start
 * pose and the frozen rigidbody, while InGameReset does so only when NeedReset is set.
 */
using UnityEngine;

public class DropableFloor : MonoBehaviour {
	public float BeforeDropTime;
	public float LifeTime;
	public bool NeedReset = true;
	
	private float GetHitTime;
	public bool Triggered;
	
	private Vector3 initialposition;
	private Vector3 initialeularangle;
	// Use this for initialization
	void Start () {
		Triggered = false;
		GetHitTime = 0f;
		initialposition = transform.position;
		initialeularangle = transform.eulerAngles;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Both checks run every frame. With BeforeDropTime 1 and LifeTime 3, a hit at t=10 falls
		// after t=11 and disappears after t=13.
		if (Triggered && Time.time > GetHitTime + BeforeDropTime)
		{
			rigidbody.constraints = RigidbodyConstraints.None;
			rigidbody.useGravity = true;
		}
		if (Triggered && Time.time > GetHitTime + LifeTime)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void Trigger()
	{
		if (Triggered == false)
		{
			Triggered = true;
			GetHitTime = Time.time;
		}
	}
	public void InGameReset()
	{
		if(NeedReset){
			transform.position = initialposition;
			transform.eulerAngles = initialeularangle;
			Triggered = false;
			GetHitTime = 0f;
			rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
			rigidbody.useGravity = false;
		}
	}
	public void Restart()
	{
		transform.position = initialposition;
		transform.eulerAngles = initialeularangle;
		Triggered = false;
		GetHitTime = 0f;
		rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		rigidbody.useGravity = false;
	}
}
