/*
 * When the player enters this trigger, reactivates every meteor in Meteors, which relaunches each
 * one through its OnEnable.
 */
using UnityEngine;

public class MeteorController : MonoBehaviour {

    public GameObject[] Meteors;
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
	    {
	        for (int i = 0; i < Meteors.Length;i++)
	        {
	            Meteors[i].SetActiveRecursively(true);
	        }
	    }
    }
}
