/*
 * Deactivates any NGBall-tagged object, along with its children, when it enters this trigger.
 */
using UnityEngine;

public class BallDestroyZone : MonoBehaviour {
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag ("NGBall"))
		{
			other.gameObject.SetActiveRecursively(false);
		}
	}
}
