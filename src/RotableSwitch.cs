/*
 * A switch that fires when its own local x rotation tips past TriggerAngle in either direction; it
 * then disables its collider and switches to AfterTriggerMat. RotateDoor polls Triggered. The
 * resets restore the collider and material and set ButtonEntity's world rotation to zero.
 */
using UnityEngine;
public class RotableSwitch : MonoBehaviour {

	public Transform ButtonEntity;
	public bool Triggered;
	Transform tr;
	Collider switchedcollider;
	public float TriggerAngle;
	public Material AfterTriggerMat;
	Material OriginalMaterial;
	public bool NeedReset = true;
	float anglex;
	// Use this for initialization
	void Start () {
		tr = transform;
		switchedcollider = collider;
		// Reading .material gives a per-renderer instance, which is kept so the resets can restore
		// it.
		OriginalMaterial = GetComponent<Renderer>().material;
	}
	
	void FixedUpdate () {
		if(!Triggered){
			anglex = tr.localEulerAngles.x;
			// Unity reports x angles between 0 and 360, so values above 180 are tilts the other
			// way. For example, with a TriggerAngle of 30, an angle of 320 becomes -40 and fires,
			// and so does 35.
			if(anglex<360 && anglex>180){
				if(anglex-360<= -TriggerAngle){
					Triggered = true;
					switchedcollider.enabled = false;
 					tr.GetComponent<Renderer>().material = AfterTriggerMat;
				}
			}
			else{
				if(anglex>=TriggerAngle){
					Triggered = true;
					switchedcollider.enabled = false;
 					tr.GetComponent<Renderer>().material = AfterTriggerMat;
				}
			}
		}
	
	}
	
	public void InGameReset(){
		if(NeedReset){
			Triggered = false;
			switchedcollider.enabled = true;
			tr.GetComponent<Renderer>().material = OriginalMaterial;
			ButtonEntity.eulerAngles = Vector3.zero;
		}
		
	}
	
	public void Restart(){
		Triggered = false;
		switchedcollider.enabled = true;
		tr.GetComponent<Renderer>().material = OriginalMaterial;
		ButtonEntity.eulerAngles = Vector3.zero;
	}
}
