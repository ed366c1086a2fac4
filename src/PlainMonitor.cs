using UnityEngine;

/// <summary>
/// Only caches the Plain component on start and does nothing else with it.
/// </summary>
public class PlainMonitor : MonoBehaviour {
	private Plain P;
	// Use this for initialization
	void Start () {
		P=GetComponent<Plain>();
	}
	

}
