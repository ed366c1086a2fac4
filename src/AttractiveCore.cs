/*
 * Turns this trigger into a gravity well: any rigidbody that enters gets an AttractiveForce aimed
 * at this core with this core's Force, and the component is removed on exit. The AttractiveForce
 * is shared, so entering a second core simply retargets it to the newer one.
 */
using UnityEngine;

public class AttractiveCore : MonoBehaviour {

    public float Force;
    void OnTriggerEnter(Collider other)
    {
        
        Rigidbody otherrigid = other.GetComponent<Rigidbody>();
        if(otherrigid)
        {
            // Added on first contact only, so later cores reuse the same component instead of
            // stacking pulls.
            if (!otherrigid.GetComponent<AttractiveForce>())
            {
                otherrigid.gameObject.AddComponent<AttractiveForce>();
            }
            otherrigid.GetComponent<AttractiveForce>().Center = transform;
            otherrigid.GetComponent<AttractiveForce>().ForceAdded = Force;
        }
    }
	void OnTriggerExit(Collider other)
    {
        
        Rigidbody otherrigid = other.GetComponent<Rigidbody>();
        if(otherrigid)
        {
            // Only the pull toward this core goes; one toward a core entered since stays.
            if (otherrigid.GetComponent<AttractiveForce>() && otherrigid.GetComponent<AttractiveForce>().Center == transform)
            {
                Destroy(otherrigid.GetComponent<AttractiveForce>());
                otherrigid.GetComponent<AttractiveForce>().Center = transform;
                otherrigid.GetComponent<AttractiveForce>().ForceAdded = Force;
            }
        }
    }
}
