/*
 * A meteor that hides itself and its TargetZoneDisplay at start, launches with Velocity whenever
 * re-enabled, and hides again on any collision or on Restart, which also returns it to its start
 * position.
 */
using UnityEngine;

public class Meteor : MonoBehaviour 
{
	
	private Rigidbody rig;
	public Vector3 Velocity;
	public GameObject TargetZoneDisplay;

	private Vector3 InitialPos;
	// Use this for initialization
	private void Awake()
	{
		// Cached in Awake because OnEnable, which uses it, runs before Start.
		rig = rigidbody;
		
	}
	void Start () 
	{
		
		InitialPos = transform.position;
		TargetZoneDisplay.SetActiveRecursively(false);
	    this.gameObject.SetActiveRecursively(false);
	}
	
    void OnEnable()
	{
		// Each reactivation relaunches it at the same velocity.
		rig.velocity = Velocity;
	}

	void OnCollisionEnter(Collision co)
	{
		TargetZoneDisplay.SetActiveRecursively(false);
		this.gameObject.SetActiveRecursively(false);
	} 

	public void Restart()
	{
		transform.position = InitialPos;
		TargetZoneDisplay.SetActiveRecursively(false);
		this.gameObject.SetActiveRecursively(false);
        
	}
}
