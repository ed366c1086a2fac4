/*
 * Sets its x scale to the root's y/x scale ratio on Awake.
 */
using UnityEngine;

public class SelfAdjustForScrollView : MonoBehaviour {
	public UIRoot root;
	
	void Awake(){
		float scaleFactor=root.transform.localScale.y/root.transform.localScale.x;
		transform.localScale=new Vector3(scaleFactor,1,1);
	}
}
