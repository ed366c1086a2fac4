/*
 * Turns this object about RotateAxis every frame by speed scaled by the frame time.
 */
using UnityEngine;

public class RotateShooter : MonoBehaviour {
	public float speed;
	public Vector3 RotateAxis;
	
	void Update () {
		transform.RotateAround(RotateAxis, speed *Time.deltaTime);
	}
}
