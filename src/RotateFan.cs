/*
 * Turns FanAxis about AxisVec, easing its speed toward MaxRotateSpeed while triggered and toward
 * zero otherwise.
 */
using UnityEngine;

public class RotateFan : MonoBehaviour {

	public bool Triggered;
	public float MaxRotateSpeed;
	public Transform FanAxis;
	
	public Vector3 AxisVec;
	float speednow;

	void Update () {
		if(Triggered){
			// A Lerp by deltaTime closes about that fraction of the gap each frame, so the speed
			// approaches its target gradually.
			speednow = Mathf.Lerp(speednow,MaxRotateSpeed,Time.deltaTime);
		}
		else{
			speednow = Mathf.Lerp(speednow,0,Time.deltaTime);
		}
		FanAxis.RotateAround(AxisVec,speednow*Time.deltaTime);
	}
	public void Trigger(){
		Triggered = true;
		// Also turns on the wind in the child named WindZone, which must hold an AddForceZone.
		transform.FindChild("WindZone").GetComponent<AddForceZone>().Triggered = true;
	}
}
