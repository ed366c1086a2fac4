/*
 * Moves this object from From toward To at speed units per second. It returns to From on entering
 * a Destiny-tagged trigger.
 */
using UnityEngine;

public class SpaceShip : MonoBehaviour {

	public float speed;

	public Transform From,To;

	Transform tr;
	void Awake(){
		tr=transform;
		tr.rotation=Quaternion.LookRotation(To.position-From.position,Vector3.up);
		PositionReset();
	}

	void Update () {
		transform.Translate (transform.forward*speed*Time.deltaTime,Space.World);
	}
	public void PositionReset(){
		tr.position=From.position;
	}
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Destiny")){
			PositionReset();
		}
	}
	public void InGameReset(){
		// Reruns Awake to re-aim along From to To and go back to From.
		Awake ();
	}
}
