/*
 * When TargetPlain enters this trigger, stops it for StayTime seconds, then sends it off in the
 * direction given by SetDir.
 */
using UnityEngine;
public class PlainReturnFixedSpeed : MonoBehaviour {

	public float StayTime;
	Vector3 Direction;
	public GameObject TargetPlain;
	Plain pl;

	void OnTriggerEnter(Collider other){

		Plain PL = other.GetComponent<Plain>();
		// Only the assigned platform reacts; any other Plain passes through unaffected.
		if(PL && other.gameObject == TargetPlain){
			pl = PL;
			PL.SetVelocityDir(Vector3.zero);
			Invoke("ChangeDirection",StayTime);
		}
	}
	void ChangeDirection(){
		pl.SetVelocityDir(Direction);
	}
	public void SetDir(Vector3 Dir){
		Direction = Dir;
	}


}
