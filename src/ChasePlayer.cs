using UnityEngine;

/// <summary>
/// Pushes its rigidbody toward Target with a constant force of 3 each frame.
/// </summary>
public class ChasePlayer : MonoBehaviour {
    
    public Transform Target;
    private Vector3 ForceDir;
    private Transform tr;
    private Rigidbody rig;
    private float ForceAdded = 3;
	// Use this for initialization
	void Start () 
    {
        tr = transform;
        rig = rigidbody;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Target != null)
        {
            ForceDir = (Target.position - tr.position).normalized;
            // Applied in Update, so the total push grows with the frame rate.
            rig.AddForce(ForceDir * ForceAdded);
        }
	}
}
