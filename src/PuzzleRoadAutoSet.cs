/*
 * Tilts a road piece by a preset angle and drives the animation on its child named Child. Start
 * saves the child's position and applies the rotations. Trigger, sent by PuzzleRoadAlert, sets the
 * clip speed to 1 once. InGameReset and Restart rewind the clip or freeze it.
 */
using UnityEngine;

public class PuzzleRoadAutoSet : MonoBehaviour {

		public enum PuzzleYDirection{
				Shang,
				Zhong,
				Xia
		}
		public enum  PuzzleXZDirection{
				ZZhouZheng,
				XZhouFu,
				XZhouZheng,
				ZZhouFu
		}
		public bool NeedReset=true;
		public PuzzleYDirection YZhou;
		public PuzzleXZDirection XZZhou;
		Transform Target;
		Vector3 InitialPos;
		bool Triggered=false;
		string ClipName="";
		void Awake(){
				Target=transform.FindChild ("Child");
				ClipName=Target.animation.clip.name;
		}
		// Use this for initialization
		void Start () {
				InitialPos=Target.position;
				Vector3 RotateEuler=Vector3.zero;
				// YZhou sets the sign and angle, and XZZhou sets the axis. For example, Xia with
				// ZZhouZheng gives (45,0,0).
				int YDir=1;
				int Angle=45;
				switch(YZhou){
				case PuzzleYDirection.Shang:
						YDir=-1;
						Angle=225;
						break;
				case PuzzleYDirection.Zhong:
						YDir=1;
						Angle=90;
						break;
				case PuzzleYDirection.Xia:
						YDir=1;
						Angle=45;
						break;
				}
				switch(XZZhou){
				case PuzzleXZDirection.ZZhouZheng:
						RotateEuler=Vector3.right*YDir*Angle;
						break;
				case PuzzleXZDirection.XZhouFu:
						RotateEuler=Vector3.forward*YDir*Angle;
						break;
				case PuzzleXZDirection.XZhouZheng:
						RotateEuler=-Vector3.forward*YDir*Angle;
						break;
				case PuzzleXZDirection.ZZhouFu:
						RotateEuler=-Vector3.right*YDir*Angle;
						break;
				}
				// The parent turns by the negative rotation and the child by the positive one
				// locally. For (45,0,0), the parent gets (-45,0,0) and the child gets local
				// (45,0,0).
				transform.eulerAngles=-RotateEuler;
				Target.localEulerAngles=RotateEuler;
		}

		public void Trigger(){
				if(Triggered==false){
						Triggered=true;
						Target.animation[ClipName].speed=1;
				}
		}
	public void InGameReset(){
		// With NeedReset, the piece returns to its start and replays from 0. Without it, an
		// already triggered piece is frozen at the clip's last frame.
		if(NeedReset==true){
			Target.position=InitialPos;
			Target.animation[ClipName].time=0;
			Target.animation[ClipName].speed=1;
			Target.animation.Play();
			Triggered=false;}
		else if(Triggered==true){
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
}
