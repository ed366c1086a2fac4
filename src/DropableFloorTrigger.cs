/*
 * When a Player-tagged collider enters, it calls Trigger on the DropableFloor of every Target. An
 * empty Target array does nothing.
 */
using UnityEngine;

public class DropableFloorTrigger : MonoBehaviour {
	public Transform[] Target;
	
	private void OnTriggerEnter(Collider other)
	{
		if(Target.Length >= 1)
		{
			if(other.CompareTag("Player"))
			{
				for(int i = 0; i < Target.Length;i++){
					Target[i].GetComponent<DropableFloor>().Trigger();
				}
			}
		}
	}
}
