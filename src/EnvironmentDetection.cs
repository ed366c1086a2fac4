/*
 * Tells BallMove when the ball enters and leaves Slope-tagged triggers. It keeps a list of the
 * slopes currently touched, so overlapping slopes count as one region.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvironmentDetection : MonoBehaviour {

	public BallMove bm;
	List<GameObject> SlopeColliders;
	// Use this for initialization
	void Start () {
		SlopeColliders = new List<GameObject>();
	}
	
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Slope")){
			bm.EnterSlope();
			SlopeColliders.Add(other.gameObject);
		}
	}
	void OnTriggerExit(Collider other){
		if(other.CompareTag("Slope")){
			for(int i = 0;i<SlopeColliders.Count;i++){
				if(SlopeColliders[i].gameObject.Equals(other.gameObject)){
					SlopeColliders.RemoveAt(i);
					break;
				}
			}
			// LeaveSlope fires only after the last overlapping slope is left. For example, after
			// entering A then B, leaving A keeps the ball on a slope.
			if(SlopeColliders.Count <= 0){
				bm.LeaveSlope();
			}

		}
	}
}
