/*
 * Each physics step pushes the target rigidbody with the device accelerometer scaled by
 * ForceFactor, and each GUI pass draws the three raw axes.
 */
using UnityEngine;

public class GravityTest : MonoBehaviour {
	public Rigidbody Target;
	public float ForceFactor=10f;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(Target!=null)
		{
			// The vector is (x, z, y), so accelerometer z drives world y and accelerometer y
			// drives world z; ForceMode.Force is continuous and depends on mass.
			Target.AddForce(new Vector3(Input.acceleration.x,Input.acceleration.z,Input.acceleration.y)*ForceFactor,ForceMode.Force);
		}

	}
	void OnGUI () {
		GUI.Box(new Rect(5, 5, 100, 20), string.Format("{0:0.000}",Input.acceleration.x));
		GUI.Box(new Rect(5, 30, 100, 20), string.Format("{0:0.000}",Input.acceleration.y));
		GUI.Box(new Rect(5, 55, 100, 20), string.Format("{0:0.000}",Input.acceleration.z));
	}
}
