/*
 * Hands this ball to Spawner.Destroy once LifeTime seconds have passed since Start or the latest
 * OnEnable, or once it drops below y = -5.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	public float LifeTime;
	private float StartTime;
	
	private void Start () {
		StartTime = Time.time;
	}
	private void OnEnable () {
		StartTime = Time.time;
	}
	
	private void Update () {
		if(Time.time > StartTime + LifeTime || transform.position.y < -5f)
		{
			Spawner.Destroy(gameObject);
		}
	}
}
