using UnityEngine;

/// <summary>
/// Drives the platform by velocity each frame while Running: up when Rise, down otherwise.
/// </summary>
public class Elevator : MonoBehaviour {

	public bool Running;
	public bool Rise;
	public float velocity;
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
}
