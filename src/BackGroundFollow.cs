using UnityEngine;

/// <summary>
/// Keeps this object a fixed distance behind the target on Z and leaves X and Y untouched.
/// </summary>
public class BackGroundFollow : MonoBehaviour {
	public Transform Target;
	protected Transform tr;
	protected float ZDiff;
	// Use this for initialization
	protected virtual void Start () {
		tr=transform;
		// The Z offset is taken once at start; later changes to it are not picked up.
		ZDiff=Target.position.z-tr.position.z;
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		Follow();
	}

	protected void Follow()
	{
		tr.position=new Vector3(tr.position.x,tr.position.y,Target.position.z-ZDiff);
	}
}
