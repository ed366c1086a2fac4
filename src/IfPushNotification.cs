using UnityEngine;

/// <summary>
/// Empty behaviour.
/// </summary>
public class IfPushNotification : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
