/*
 * After a Player enters this trigger, lowers Axis by turning its local y angle down at Speed
 * degrees per second, stopping near zero.
 */
using UnityEngine;

public class PutDownBridge : MonoBehaviour {

	public Transform Axis;
	public float Speed;
	float NowAngle;
	bool Open;
	Vector3 initialeularangle;
	float angleY;
	void Start () {
		initialeularangle = Axis.localEulerAngles;
		Open = false;
	}

	void Update () {

		angleY = Axis.localEulerAngles.y;
		// Angles above 330 are read as negative. A step past 0, for example from 0.2 to 359.8,
		// becomes -0.2 and ends the motion instead of wrapping around.
		if(angleY>330){
			angleY-=360f;
		}
		
		if(Open && angleY > 0.1f){
			Axis.localEulerAngles -= new Vector3(0,Speed*Time.deltaTime,0);
			NowAngle += Speed*Time.deltaTime;
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			Open = true;
		}
	}
	/// <summary>
	/// Restores the starting local angles and closes the bridge.
	/// </summary>
	public void InGameReset(){
		Axis.localEulerAngles = initialeularangle;
		NowAngle = 0;
		Open = false;
	}
	public void SetOpen(bool b){
		Open = b;
	}
}
