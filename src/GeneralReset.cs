/*
 * Records this object's position and rotation in Start, plus the constraints and velocities of its
 * rigidbody if it has one. It writes them back on reset: InGameReset does so only when NeedReset
 * is set, while Restart always does.
 */
using UnityEngine;

public class GeneralReset : MonoBehaviour {

	Vector3 InitialPos;
	Vector3 InitialEular;
	Vector3 InitialVelocity;
	Vector3 InitialAngularVelocity;
	RigidbodyConstraints InitialRigConstraints;
	Rigidbody rig;
	public bool NeedReset = true;
	void Start () {
		InitialPos = transform.position;
		InitialEular = transform.eulerAngles;
		// Objects without a rigidbody leave rig unset, so a reset restores only their transform.
		if(this.rigidbody){
			rig = rigidbody;
			InitialRigConstraints = rig.constraints;
			InitialVelocity = rig.velocity;
			InitialAngularVelocity = rig.angularVelocity;
		}
	}
	
	public void InGameReset(){
		if(NeedReset){
			transform.position = InitialPos;
			transform.eulerAngles = InitialEular;
			if(rig){
				rig.constraints = InitialRigConstraints;
				// Velocities are restored too; otherwise the body would keep the motion it had
				// before the reset.
				rig.velocity = InitialVelocity;
				rig.angularVelocity = InitialAngularVelocity;
			}
		}
	}
	public void Restart(){
		transform.position = InitialPos;
		transform.eulerAngles = InitialEular;
		if(rig){
			rig.constraints = InitialRigConstraints;
			rig.velocity = InitialVelocity;
			rig.angularVelocity = InitialAngularVelocity;
		}
	}
}
