using UnityEngine;

/// <summary>
/// While its rigidbody spins faster than WorkAngularSpeed, sends Trigger to Target and children
/// every frame.
/// </summary>
public class Alternator : MonoBehaviour {
	
	public float WorkAngularSpeed;
	Rigidbody rig;
	public GameObject Target;
	// Use this for initialization
	void Start () {
		rig = rigidbody;
	}
	
	// Update is called once per frame
	void Update () {
		if(rig.angularVelocity.magnitude > WorkAngularSpeed){
			Target.BroadcastMessage("Trigger",SendMessageOptions.DontRequireReceiver);
		}
	}
}
