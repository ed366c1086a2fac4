/*
 * Trigger plays the default clip at speed 1. Restart stops it and restores the starting position.
 */
using UnityEngine;

public class StartAnimationController : MonoBehaviour {

		Vector3 InitialPos;
		string animname=string.Empty;
		void Start(){
				InitialPos=transform.position;
				animname=animation.clip.name;
		}
		public void Trigger(){
				animation.Play();
				animation[animname].speed=1;
		}
	public void Restart(){
		animation.Stop();
		transform.position=InitialPos;
	}

}
