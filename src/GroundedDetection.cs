/*
 * Each physics step, counts the solid colliders that overlap a sphere of radius 0.05 placed at
 * this object.
 */
using UnityEngine;

public class GroundedDetection : MonoBehaviour {

	public BallMove bm;
	int NotTriggerColliderNum;
	public bool OnGround;
	// Use this for initialization
	void Start () {
		OnGround = true;
	}

	void FixedUpdate () {
		Collider[] detectOverlap;
		NotTriggerColliderNum = 0;
		detectOverlap = Physics.OverlapSphere(transform.position,0.05f);
		for(int i = 0;i<detectOverlap.Length;i++){
			if(!detectOverlap[i].isTrigger){
				NotTriggerColliderNum ++;
			}
		}
		// Exactly one solid overlap counts as off the ground, putting BallMove into mode-change
		// protection and back to normal mode. Zero overlaps, or two or more, count as grounded.
		if(NotTriggerColliderNum == 1){
			OnGround = false;
			bm.EnterModeChangeProtect();
			bm.ReturnToNormal();
		}
		else{
			OnGround = true;
		}
	}
}
