/*
 * Uses the same sliding motion as Door, but Trigger also plays the check-point sound, and there is
 * no reset.
 */
using UnityEngine;

public class ExitDoor : MonoBehaviour {
	public bool Open;
	Transform tr;
	public Vector3 MoveSpeed;
	Vector3 OriginalPos;
	public float MaxMoveDistance;
	
	float NowDistance;
	float linearspeed;
	// Use this for initialization
	void Start () {
		tr = transform;
		OriginalPos = tr.position;
		Open = false;
		NowDistance = 0;
		linearspeed = MoveSpeed.magnitude;
	}
	
	// Update is called once per frame
	void Update () {
		// NowDistance grows by the speed's magnitude times the frame time, so the door stops once
		// it has covered MaxMoveDistance.
		if(Open && NowDistance<MaxMoveDistance){
			tr.Translate(MoveSpeed*Time.deltaTime);
			NowDistance += linearspeed*Time.deltaTime;
		}
	}
	public void Trigger(){
		Open = true;
		AudioController.instance.play(AudioType.CheckPoint);
	}
}
