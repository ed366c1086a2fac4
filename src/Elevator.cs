using UnityEngine;

/// <summary>
/// Drives the platform by velocity each frame while Running: up when Rise, down otherwise.
/// </summary>
public class Elevator : MonoBehaviour {

	public bool Running;
	public bool Rise;
	public float velocity;
	bool InitialRunning;
	bool InitialRise;
	void Start () {
		InitialRunning = Running;
		InitialRise = Rise;
	}
	void Update () {
		if(Rise && Running){
			rigidbody.velocity = velocity*transform.up;
		}
		else if(!Rise && Running){
			rigidbody.velocity = velocity*-transform.up;
		}
	}
	public void SpeedReset(){
		Running = false;
		rigidbody.velocity = Vector3.zero;
	}
	public void Trigger(){
		Rise = true;
		Running = true;
	}
	/// <summary>
	/// Only reverses direction; movement goes on until SpeedReset.
	/// </summary>
	public void Leave(){
		Rise = false;
	}
	/// <summary>
	/// Back to the state at Start, as GeneralReset puts back the pose and velocity.
	/// </summary>
	public void InGameReset(){
		Running = InitialRunning;
		Rise = InitialRise;
	}
	public void Restart(){
		InGameReset();
	}
}
