/*
 * Spins this object about its own up axis by RotateSpeed scaled by frame time.
 */
using UnityEngine;

public class UFOSelfRotate : MonoBehaviour {

		public float RotateSpeed;
		Transform tr;
		void Start(){
				tr=transform;
		}
		void Update(){
				transform.RotateAround(tr.up,RotateSpeed*Time.deltaTime);
		}
}
