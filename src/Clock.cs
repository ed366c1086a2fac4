using UnityEngine;

/// <summary>
/// Orbits this object around Axis's position and up direction at Speed degrees per second.
/// </summary>
public class Clock : MonoBehaviour {
	public Transform Axis;
	public float Speed;
	Transform tr;
	// Use this for initialization
	void Start () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		tr.RotateAround(Axis.position,Axis.up,Speed*Time.deltaTime);
	}
}
