using UnityEngine;

/// <summary>
/// Spins the object about its local z axis.
/// </summary>
public class SelectedSelfRotate : MonoBehaviour {
	Transform tr;
	float delta;
	
	float RotateSpeed=3.0f;
	
	// Use this for initialization
	void Start () {
		tr=transform;
		// The frame time is read only once here, so the spin is a fixed amount per frame rather
		// than per second.
		delta=Time.deltaTime;
	}
	
	// Update is called once per frame
	void Update () {
		tr.RotateAroundLocal(Vector3.forward,RotateSpeed*delta);
	}
}
