/*
 * Retargets the linked AttractiveForce to any AttractiveCenter-tagged object this trigger touches.
 */
using UnityEngine;

public class ForceRadius : MonoBehaviour {
    
    public AttractiveForce af;
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("AttractiveCenter"))
        {
            af.Center = other.transform;
        }
    }
}
