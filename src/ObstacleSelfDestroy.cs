using UnityEngine;

/// <summary>
/// Deactivates the object once it falls below a height of -5.
/// </summary>
public class ObstacleSelfDestroy : MonoBehaviour {
	private Transform self;
	// Use this for initialization
	void Start () {
		self = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(self.position.y < -5f)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
