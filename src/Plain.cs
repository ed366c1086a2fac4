/*
 * A moving platform that sets its rigidbody to the stored Velocity every physics step.
 * SetVelocityDir scales a direction by Speed, while SetSpeedVec sets the velocity directly.
 */
using UnityEngine;

public class Plain : MonoBehaviour {

	Rigidbody rig;
	Vector3 Dir;
	Vector3 Velocity;
	public float Speed;
	// Use this for initialization
	void Start () {
		rig = this.rigidbody;
	}
	
	void FixedUpdate(){
		rig.velocity = Velocity;

	}
	public Vector3 GetSpeedVec(){
		return Velocity;
	}
	public void SetSpeedVec(Vector3 speedVec){
		Velocity = speedVec;
		rig.velocity = speedVec;
	}
	public void SetVelocityDir(Vector3 VelDir){
		Dir = VelDir;
		Velocity = Dir*Speed;
	}
}
