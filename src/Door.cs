/*
 * Slides this object by MoveSpeed per second once Trigger is called and stops after it has
 * travelled MaxMoveDistance. The resets put it back at its start position.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	public bool Open;
	Transform tr;
	public Vector3 MoveSpeed;
	Vector3 OriginalPos;
	public float MaxMoveDistance;

	float NowDistance;
	float linearspeed;
	public bool NeedReset = true;
	void Start () {
		tr = transform;
		OriginalPos = tr.position;
		Open = false;
		NowDistance = 0;
		// Travel is measured by length, not by time. For example, a MoveSpeed of (0,2,0) with a
		// MaxMoveDistance of 4 stops after about 2 s.
		linearspeed = MoveSpeed.magnitude;
	}

	void Update () {
		if(Open && NowDistance<MaxMoveDistance){
			tr.Translate(MoveSpeed*Time.deltaTime);
			NowDistance += linearspeed*Time.deltaTime;
		}
	}
	public void Trigger(){
		Open = true;
	}
	/// <summary>
	/// Only resets when NeedReset is set; Restart always does.
	/// </summary>
	public void InGameReset(){
		if(NeedReset){
			Open = false;
			NowDistance = 0;
			tr.position = OriginalPos;
		}
	}
	public void Restart(){
		Open = false;
		NowDistance = 0;
		tr.position = OriginalPos;
	}
}
