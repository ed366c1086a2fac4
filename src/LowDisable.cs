using UnityEngine;

/// <summary>
/// Switches its whole object tree off as soon as it is loaded.
/// </summary>
public class LowDisable : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		// Runs in Awake, so the object is gone before any of its Start methods run.
		gameObject.SetActiveRecursively(false);
	}
	
}
