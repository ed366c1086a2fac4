/*
 * On a Player entry, rotates GameField to SurfaceAngle and shows ShortBlack for 0.1 s. After the
 * same delay, it teleports the ball to TeleDes through BallMove.
 */
using UnityEngine;

public class SurfaceTeleporter : Teleporter {

	public Transform GameField;
	public Vector3 SurfaceAngle;
	public GameObject ShortBlack;
	Collider co;
	protected override void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			GameField.eulerAngles = SurfaceAngle;
			co = other;
			ShortBlackOn();
			// The teleport waits 0.1 s, matching the length of the ShortBlack flash.
			Invoke("Tele",0.1f);
		}
	}
	void Tele(){
		co.transform.GetComponent<BallMove>().Teleport(TeleDes);
		
	}
	void ShortBlackOn(){
		ShortBlack.active = true;
		Invoke("ShortBlackOff",0.1f);
	}
	void ShortBlackOff(){
		ShortBlack.active = false;
	}
	
}
