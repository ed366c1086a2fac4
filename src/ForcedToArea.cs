/*
 * Sends the player's RollingSkyBall toward TargetPos when the player enters; virtual so subclasses
 * can change the response.
 */
using UnityEngine;

public class ForcedToArea : MonoBehaviour
{

    public Transform TargetPos;
	protected virtual void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
		    other.GetComponent<RollingSkyBall>().MoveToForcedArea(TargetPos.position);
		}
	}
}
