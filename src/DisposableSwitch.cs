/*
 * A one-shot switch: the first non-trigger collider of the chosen kind to enter calls Trigger on
 * every target, then the optional button slides and changes material. Type picks whether Player,
 * Enemy or any collider can fire it. ButtonMove slides the button by MoveSpeed per second for
 * MoveTime seconds. InGameReset (when NeedReset is set) and Restart rearm the switch and put the
 * button's position and material back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Selects which colliders may fire a DisposableSwitch; ALL accepts any non-trigger collider,
/// whatever its tag.
/// </summary>
public enum SwitchTriggerType{
	Enemy,
	ALL,
	Player
}
public class DisposableSwitch : MonoBehaviour {
	
	public SwitchTriggerType Type;
	public GameObject[] Targets;
	public GameObject ButtonEntity;
	protected Transform entitytr;
	
	protected bool Triggered;
	protected float timer;
	protected Vector3 EntityInitialPos;
	public Vector3 MoveSpeed;
	public float MoveTime;
	public Material AfterTriggerMaterial;
	protected Material OriginalMaterial;
	protected Vector3 ButtonOriginalPos = Vector3.zero;
	public bool NeedReset = true;
	// Use this for initialization
	void Start () {
		Triggered = false;
		// Without a ButtonEntity the switch still fires its targets, but it has no button to move
		// or recolour.
		if(ButtonEntity){
			entitytr = ButtonEntity.GetComponent<Transform>();
			ButtonOriginalPos = entitytr.position;
			OriginalMaterial = ButtonEntity.GetComponent<Renderer>().sharedMaterial;
			EntityInitialPos = entitytr.position;
		}
		timer = 0;
	}
	
	void OnTriggerEnter(Collider other){
		if(Type == SwitchTriggerType.Player){
			if(other.CompareTag("Player")){
				// Trigger colliders are ignored, so only a solid Player body fires the switch.
				// Triggered limits it to one firing until a reset.
				if(!other.isTrigger && !Triggered){
					for(int i =0;i<Targets.Length;i++){
						// SendMessage requires a receiver here, so Unity logs an error for any
						// target that has no Trigger method.
						Targets[i].SendMessage("Trigger");
					}
					Triggered = true;
					if(ButtonEntity){
						// Started by name, so it runs as a coroutine on this component.
						StartCoroutine("ButtonMove");
						ButtonEntity.GetComponent<Renderer>().sharedMaterial = AfterTriggerMaterial;
					}
				}
			}
		}
		else if (Type == SwitchTriggerType.Enemy){
			if(other.CompareTag("Enemy")){
				if(!other.isTrigger && !Triggered){
					for(int i =0;i<Targets.Length;i++){
						Targets[i].SendMessage("Trigger");
					}
					Triggered = true;
					if(ButtonEntity){
						StartCoroutine("ButtonMove");
						ButtonEntity.GetComponent<Renderer>().sharedMaterial = AfterTriggerMaterial;
					}
				}
			}
		}
		else if (Type == SwitchTriggerType.ALL){
			if(!other.isTrigger && !Triggered){
				for(int i =0;i<Targets.Length;i++){
					Targets[i].SendMessage("Trigger");
				}
				Triggered = true;
				if(ButtonEntity){
					StartCoroutine("ButtonMove");
					ButtonEntity.GetComponent<Renderer>().sharedMaterial = AfterTriggerMaterial;
				}
			}
		}
	}
	
	/// <summary>
	/// Example: a MoveSpeed of (0,-1,0) and a MoveTime of 0.2 move the button about 0.2 units along
	/// its own down axis, a little each frame, because Translate works in local space by default.
	/// </summary>
	IEnumerator ButtonMove(){
		timer = MoveTime;
		while(timer>0){
			entitytr.Translate(MoveSpeed*Time.deltaTime);
			// Waits one frame, so timer drops by each frame's delta.
			yield return 0;
			timer-=Time.deltaTime;
		}
		
	}
	/// <summary>
	/// True while the button's vertical offset from its start is smaller than the full travel
	/// length, the magnitude of MoveSpeed*MoveTime. Only the y axis is compared.
	/// </summary>
	protected bool InRange(){
		if(Mathf.Abs(EntityInitialPos.y - entitytr.position.y) < Vector3.Magnitude(MoveSpeed*MoveTime))
		{
			return true;
		}
		else{
			return false;
		}
	}	
	public void InGameReset(){
		if(NeedReset){
			Triggered = false;
			// Zeroing timer makes any ButtonMove loop still running end at its next check.
			timer = 0;
			if(ButtonEntity){
				ButtonEntity.GetComponent<Renderer>().sharedMaterial = OriginalMaterial;
				entitytr.position = ButtonOriginalPos;
			}
		}
	}
	
	/// <summary>
	/// Same as InGameReset but ignores NeedReset.
	/// </summary>
	public void Restart(){
		Triggered = false;
		timer = 0;
		if(ButtonEntity){
			ButtonEntity.GetComponent<Renderer>().sharedMaterial = OriginalMaterial;
			entitytr.position = ButtonOriginalPos;
		}
	}
}
