/*
 * While IfShoot is true, fires ShootPrefab through Spawner from the child named ShootPoint every
 * ShootDelay seconds. Trigger toggles firing and backdates the timer, so a shot goes out on the
 * next frame when firing turns on. Restart always restores the IfShoot value captured in Awake and
 * restarts the delay, while InGameReset does so only when NeedReset is set.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {
	private bool InitialIfShoot;
	public bool IfShoot;
	public bool NeedReset = true;
	public GameObject ShootPrefab;
	public float ShootDelay;
	public float ForceAdded;
	private Transform ShootPoint;
	private float LastShootTime;
	
	private void Awake () {
		InitialIfShoot = IfShoot;
	}
	
	
	private void Start () {
		ShootPoint = transform.FindChild("ShootPoint");
		LastShootTime = Time.time;
	}
	
	private void Update () {
		if (Time.time > LastShootTime + ShootDelay && IfShoot == true)
		{
			Shoot();
		}
	}
	
	private void Shoot()
	{
		Spawner.Spawn(ShootPrefab, ShootPoint.position, ShootPoint.rotation, ShootPoint.forward * ForceAdded);
		LastShootTime = Time.time;
	}
	
	public void Trigger()
	{
		IfShoot = !IfShoot;
		LastShootTime = Time.time - ShootDelay;
	}
	public void Restart()
	{
		IfShoot = InitialIfShoot;
		LastShootTime = Time.time;
	}
	public void InGameReset()
	{
		if(NeedReset){
			IfShoot = InitialIfShoot;
			LastShootTime = Time.time;
		}
	}
}
