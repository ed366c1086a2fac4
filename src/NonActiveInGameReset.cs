/*
 * Reactivates the parked object tree and broadcasts InGameReset, only when it has children.
 */
using UnityEngine;

public class NonActiveInGameReset : MonoBehaviour {
	
	public GameObject NonActiveObjects;
	
	public void InGameReset() {
		if(NonActiveObjects.transform.childCount > 0) {
			NonActiveObjects.SetActiveRecursively (true);
			NonActiveObjects.BroadcastMessage("InGameReset");
		}
	}
	

}
