/*
 * Spins DoorShaft by RotateSpeed degrees per second for as long as TargetSwitch's RotableSwitch
 * reports Triggered, with no end angle. The resets restore the starting rotation.
 */
using UnityEngine;

public class RotateDoor : MonoBehaviour {

	public Transform DoorShaft;
	
	public GameObject TargetSwitch;
	public Vector3 RotateSpeed;
	Vector3 InitialEular;
	public bool NeedReset = true;
	void Start () {
		InitialEular = DoorShaft.eulerAngles;
	}

	void Update(){
		// The switch component is looked up again every frame.
		if(TargetSwitch.GetComponent<RotableSwitch>().Triggered){
			Open();
		}
	}

	public void Open(){
		DoorShaft.Rotate(RotateSpeed*Time.deltaTime);
	}
	
	public void InGameReset(){
		if(NeedReset){
			DoorShaft.eulerAngles = InitialEular;
		}
	}
	public void Restart(){
		DoorShaft.eulerAngles = InitialEular;
	}
}
