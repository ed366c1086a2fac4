/*
 * Turns this object to face target once the other updates have run each frame, either easing
 * toward it at a rate set by damping or snapping at once.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {

	public Transform target;

	private Transform thisTransform;
	public float damping;
	public bool smooth = true;

	// Use this for initialization
	void Start () {
		thisTransform = transform;
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(target==null){
			return;
		}

		if(smooth){
			Quaternion rotation = Quaternion.LookRotation(target.position - thisTransform.position);
			// Each frame covers a deltaTime*damping fraction of the remaining rotation. For
			// example, a damping of 5 at 60 fps covers about 8% per frame.
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation,rotation,Time.deltaTime*damping);
		}
		else{
			thisTransform.LookAt(target);
		}


	}
}
