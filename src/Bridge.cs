/*
 * Turns the Axis transform about RotateAxis by Speed per second while open. Trigger starts the
 * motion, Stop halts it, and the reset methods restore the starting Euler angles.
 */
using UnityEngine;
public class Bridge : MonoBehaviour {

	public Transform Axis;
	public Vector3 RotateAxis;
	public float Speed;
	bool Open;
	Vector3 initialeularangle;
	public bool NeedReset = true;
	void Start () {
		initialeularangle = Axis.eulerAngles;
		Open = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Open){
			Axis.RotateAround(RotateAxis,Speed*Time.deltaTime);
		}
	}
	public void InGameReset(){
		// InGameReset honours NeedReset, while Restart below always restores.
		if(NeedReset){
			Axis.eulerAngles = initialeularangle;
			Open = false;
		}
	}	
	public void Trigger(){
		Open = true;
	}
	public void Stop(){
		Open = false;
	}
	public void Restart(){
		Axis.eulerAngles = initialeularangle;
		Open = false;
	}
}
