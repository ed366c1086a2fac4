/*
 * Moves the background in step with the target's scroll: y = -600 + (1120/3950)·targetY, so target
 * y 0 gives -600 and 3950 gives 520, clamped to that range.
 */
using UnityEngine;

public class MissionMenuScrollBG : MonoBehaviour {
	public Transform Target;
	private Transform tr;
	private float localPosY;
	private float x1;
	private float x2 = 3950f;
	private float y1 = -600;
	private float y2 = 520f;
	private float k;
	private float b;
	// Use this for initialization
	void Start () {
		tr = transform;
		k = (y1-y2)/(x1-x2);
		b = y1;
		
	}
	
	// Update is called once per frame
	void Update () {
		localPosY = b+k*Target.localPosition.y;
		if(localPosY < y1)
		{
			localPosY = y1;
		}
		if(localPosY > y2)
		{
			localPosY = y2;
		}
		tr.localPosition = Vector3.up*localPosY;
	}
}
