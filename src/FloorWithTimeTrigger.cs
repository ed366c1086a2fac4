/*
 * Starts the FloorWithTime countdown on Target whenever a Player-tagged collider enters.
 */
using UnityEngine;

public class FloorWithTimeTrigger : MonoBehaviour {
	public Transform Target;
	
	private void OnTriggerEnter(Collider co)
	{
		if (co.CompareTag(("Player")))
		{
			Target.GetComponent<FloorWithTime>().GetHit();
		}
	}
}
