/*
 * Switches the ball's rigidbody between a ground set of constraints, which also freezes Y
 * position, and a free set that only locks rotation. The trigger callbacks track ground contact
 * through Ground-tagged colliders. Update pins Y only while both this and GroundedDetection report
 * ground and no protect window is open. Vertical speed or touching a solid collider opens a 0.2
 * second window.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvoidJump : MonoBehaviour {

		public Rigidbody rig;

		public GroundedDetection gd;

		private float ProtectTime=0.2f;
	[SerializeField]
		private bool OnGround;
		/// <summary>
		/// Ground-tagged objects currently overlapped. Each exit removes one matching entry, so
		/// ground is lost only when the list empties.
		/// </summary>
		List<GameObject> GroundColliders;
		RigidbodyConstraints Ground; 
		RigidbodyConstraints Free;
	[SerializeField]
		bool InProtect=false;
		float LastProtectStartTime;

		float y;

		Vector3 vel;
		void Start(){
				Ground=RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionY;
				Free=RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

				GroundColliders=new List<GameObject>();
				OnGround=true;
				LastProtectStartTime=Time.time;
		}

		void OnTriggerEnter(Collider other){
				if(other.CompareTag("Ground")){
						GroundColliders.Add(other.gameObject);
						OnGround=true;
				}else if(other.isTrigger==false){
						OnGround=false;
						LastProtectStartTime=Time.time;
						InProtect=true;
				}
		}

		void OnTriggerExit(Collider other){
				if(other.CompareTag("Ground")){
						for(int i=0;i<GroundColliders.Count;i++){
								if(GroundColliders[i].gameObject.Equals(other.gameObject)==true){
										GroundColliders.RemoveAt(i);
										break;
								}
						}
						if(GroundColliders.Count<=0){
								OnGround=false;
						}
				}
		}
		void Update(){
		if(LevelGameManager.instance.GameState==BaseGameManager.GameState_Running){
				// Checked before the constraints are chosen, so a jump or fall frees the Y axis in
				// the same frame.
				if(Mathf.Abs (rig.velocity.y)>0.3f){
						LastProtectStartTime=Time.time;
						InProtect=true;
				}
				if(gd.OnGround==true&&OnGround==true&&InProtect==false){
						rig.constraints=Ground;
				}else{
						rig.constraints=Free;
				}
				// The window expires ProtectTime after its latest start, and the vertical speed
				// check keeps pushing that start back while the ball moves vertically.
				if(Time.time>LastProtectStartTime+ProtectTime){
						InProtect=false;
				}
		}
		}



}
