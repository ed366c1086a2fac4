using UnityEngine;

/// <summary>
/// Copies only the target's yaw and keeps pitch and roll at zero.
/// </summary>
public class Connon : MonoBehaviour {

	public Transform Target;

	private Transform tr;
	private Vector3 TargetEular;
	// Use this for initialization
	void Start () {
		tr = transform;
		TargetEular = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		TargetEular = Vector3.zero + Vector3.up*Target.eulerAngles.y;
		tr.eulerAngles = TargetEular;
	}
}
