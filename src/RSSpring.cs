/*
 * On entry, adds Dir.forward times ForceAdded straight to a rigidbody's velocity, ignoring its
 * mass.
 */
using UnityEngine;

public class RSSpring : MonoBehaviour 
{

    
	public float ForceAdded;
    public Transform Dir;
	void OnTriggerEnter(Collider other)
	{
		Rigidbody otherRigid = other.GetComponent<Rigidbody>();
		
		if(otherRigid)
		{
			otherRigid.AddForce(Dir.forward * ForceAdded,ForceMode.VelocityChange);
		}
	}
}
