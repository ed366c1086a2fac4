/*
 * Copies TargetCam's rotation, but not its position, onto this object every frame.
 */
using UnityEngine;

public class BackGroundCamera : MonoBehaviour {

		public Transform TargetCam;

		Transform tr;

		void Start(){
				tr=transform;
		}
		void Update(){
				tr.eulerAngles=TargetCam.eulerAngles;
		}
}
