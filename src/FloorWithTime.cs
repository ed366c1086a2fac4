/*
 * Deactivates this floor LifeTime seconds after the first GetHit; later hits keep the original
 * time. Restart always clears the timer, and InGameReset clears it only when NeedReset is set.
 */
using UnityEngine;

public class FloorWithTime : MonoBehaviour {
	public float LifeTime;
	private bool Triggered;
	private float GetHitTime;
	public bool NeedReset = true;

	
	// Use this for initialization
	void Start () {
		Triggered = false;
		GetHitTime = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Triggered && Time.time > GetHitTime + LifeTime)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void InGameReset()
	{
		if(NeedReset){
			Triggered = false;
			GetHitTime = 0f;
		}
	}
	
	public void GetHit()
	{
		if (Triggered == false)
		{
			Triggered = true;
			GetHitTime = Time.time;
		}
	}
	public void Restart()
	{
		Triggered = false;
		GetHitTime = 0f;
	}
}
