/*
 * Handles the animation of the child named Child the same way as PuzzleRoadAutoSet, without the
 * tilt. Trigger sets the clip speed to 1 once, and Restart rewinds unconditionally.
 */
using UnityEngine;

public class PuzzleRoadReset : MonoBehaviour {


	Vector3 InitialPos;
	Transform Target;
	public bool NeedReset=true;
	string ClipName="";
	bool Triggered=false;
	void Awake(){
		Target=transform.FindChild ("Child");
		ClipName=Target.animation.clip.name;
	}
	// Use this for initialization
	void Start () {

		InitialPos=Target.position;
	}

	public void InGameReset(){
				if(NeedReset==true){
						Target.position=InitialPos;
						Target.animation[ClipName].time=0;
		Target.animation[ClipName].speed=1;
						Target.animation.Play();
						Triggered=false;
				}else if(Triggered==true){
				Target.animation[ClipName].speed=0;
				Target.animation[ClipName].time=Target.animation[ClipName].length;
			}
	}
	public void Restart(){
		Target.position=InitialPos;
		Target.animation[ClipName].time=0;
		Target.animation[ClipName].speed=1;
		Target.animation.Play();
		Triggered=false;
	}
	public void Trigger(){
		if(Triggered==false){
			Triggered=true;
			Target.animation[ClipName].speed=1;
		}
	}

}
