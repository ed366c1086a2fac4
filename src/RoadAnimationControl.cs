/*
 * Freezes the Puzzle_Down clip at its current frame by setting its speed to 0.
 */
using UnityEngine;

public class RoadAnimationControl : MonoBehaviour {

	private const string ClipName="Puzzle_Down";

	public void AnimationStop(){
		animation[ClipName].speed=0;
	}
}
