/*
 * Plays, freezes and rewinds this object's default clip. Trigger restores speed 1 because
 * AnimationStop leaves it at 0. Restart also restores the starting rotation.
 */
using UnityEngine;

public class SceneTwistControl : MonoBehaviour {

		Animation anim;
		Vector3 InitialEular;
		void Start(){
				anim=animation;
				InitialEular=transform.eulerAngles;
		}
		public void AnimationStop(){
				anim[anim.clip.name].speed=0;
		}
		public void Trigger(){
				anim.Play();
				anim[anim.clip.name].speed=1;
		}
	public void Restart(){
		transform.eulerAngles=InitialEular;
		anim.Stop();
		anim[anim.clip.name].time=0;
	}
}
