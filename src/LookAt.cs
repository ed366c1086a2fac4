using UnityEngine;

/// <summary>
/// Turns this object to face Target every frame; a missing Target leaves it as it is.
/// </summary>
public class LookAt : MonoBehaviour {

	public Transform Target;

	private Transform tr;
	// Use this for initialization
	void Start () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(Target==null){
			return;
		}
		tr.LookAt(Target);

	}
}
