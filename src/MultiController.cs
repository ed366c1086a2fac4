/*
 * Fires Targets one by one once enough switches have called Trigger. When the count reaches
 * BeforeAvailableSwitchNumber, each target receives Trigger after its DelayedTime entry has passed
 * since the previous firing.
 */
using UnityEngine;

public class MultiController : MonoBehaviour {
	
	public GameObject[] Targets;
	public float[] DelayedTime;
	bool Triggered;
	public int BeforeAvailableSwitchNumber;
	int NowTargetIndex;
	int NowSwitchNum;
	float LastOPTime;
	public bool NeedReset = true;
	// Use this for initialization
	void Start () {
		NowTargetIndex = 0;
		Triggered = false;
		NowSwitchNum = 0;
		// Zero is treated as one, so a single Trigger call arms the controller.
		if(BeforeAvailableSwitchNumber == 0){
			BeforeAvailableSwitchNumber = 1;
		}
	}
	
	public void Trigger(){
		NowSwitchNum++;
		if(NowSwitchNum>=BeforeAvailableSwitchNumber){
			Triggered = true;
			// Any further Trigger call after arming restarts the current delay from now.
			LastOPTime = Time.time;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// DelayedTime needs one entry per target. For example, delays of 0 and 1.5 fire target 0
		// on the first frame after arming and target 1 about 1.5 s later.
		if(Triggered && NowTargetIndex<Targets.Length && Time.time>LastOPTime+DelayedTime[NowTargetIndex]){
			Targets[NowTargetIndex].SendMessage("Trigger");
			NowTargetIndex++;
			LastOPTime = Time.time;
		}
		
	}
	
	public void InGameReset(){
		if(NeedReset){
			NowTargetIndex = 0;
			Triggered = false;
			NowSwitchNum = 0;
			if(BeforeAvailableSwitchNumber == 0){
				BeforeAvailableSwitchNumber = 1;
			}
		}
		
	}
	public void Restart(){
		NowTargetIndex = 0;
		Triggered = false;
		NowSwitchNum = 0;
		if(BeforeAvailableSwitchNumber == 0){
			BeforeAvailableSwitchNumber = 1;
		}
	}
}
