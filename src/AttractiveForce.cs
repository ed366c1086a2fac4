/*
 * Each physics step pushes the rigidbody toward Center with a fixed magnitude ForceAdded, whatever
 * the distance; with no Center it does nothing.
 */
using UnityEngine;

public class AttractiveForce : MonoBehaviour {
    
    public Transform Center;
    public float ForceAdded;
    private Rigidbody rig;
    private Transform tr;
    private Vector3 ForceDir;
	// Use this for initialization
	void Start () 
    {
        tr = transform;
        rig = rigidbody;
	}
	
	// Update is called once per frame
	void FixedUpdate () 
    {
        if(Center)
        {
            // Normalised, so a center 2 or 20 units away gives the same pull.
            ForceDir = (Center.position - tr.position).normalized;
            rig.AddForce(ForceDir* ForceAdded , ForceMode.Force);
            
        }
	}
}
