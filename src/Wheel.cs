/*
 * Each frame, copies this object's y rotation into one chosen axis of Target's rotation and leaves
 * Target's other two axes unchanged.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {
	public enum ChangeDirection
	{
		X,Y,Z
	};
	public Transform Target;
	public ChangeDirection Dir = ChangeDirection.X;
	
	// Update is called once per frame
	void Update () {
		switch(Dir)
		{
			case ChangeDirection.X:
				// The source is always this object's y angle; Dir only chooses which axis of
				// Target receives it.
				Target.eulerAngles = new Vector3(transform.eulerAngles.y, Target.eulerAngles.y, Target.eulerAngles.z);
				break;
			case ChangeDirection.Y:
				Target.eulerAngles = new Vector3(Target.eulerAngles.x, transform.eulerAngles.y, Target.eulerAngles.z);
				break;
			case ChangeDirection.Z:
				Target.eulerAngles = new Vector3(Target.eulerAngles.x, Target.eulerAngles.y, transform.eulerAngles.y);
				break;
			default:
				break;
		}
	}
}
