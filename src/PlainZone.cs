/*
 * Tells the player's BallMove when it enters or leaves this trigger, passing along the Plain found
 * on the trigger's parent.
 */
using UnityEngine;

public class PlainZone : MonoBehaviour {

	Plain P;
	// Use this for initialization
	void Start () {
		// The parent must carry a Plain; it is looked up only once.
		P = transform.parent.GetComponent<Plain>();
	}
	
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			other.GetComponent<BallMove>().EnterPlain(P);
		}
	}
	void OnTriggerExit(Collider other){
		if(other.CompareTag("Player")){
			other.GetComponent<BallMove>().LeavePlain(P);
		}
	}
}
