/*
 * Plays the knock sound when the player's velocity changes sharply between physics steps, unless
 * BallMove forbids sounds.
 */
using UnityEngine;

public class SoundJudge : MonoBehaviour {
	
	public Rigidbody Player;
	BallMove bm;
	Vector3 LastFrameVel = Vector3.zero;
	Vector3 ThisFrameVel = Vector3.zero;
	float velchange;
	/// <summary>
	/// The threshold is compared with the squared velocity change, so 4 means a change of more than
	/// 2 units per second. For example, a jump from 0 to 3 plays the sound.
	/// </summary>
	float threshold = 4f;
	// Use this for initialization
	void Start () {
		bm = Player.GetComponent<BallMove>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		ThisFrameVel = Player.velocity;
		velchange = (ThisFrameVel - LastFrameVel).sqrMagnitude;
		if(velchange>threshold && !bm.InSoundForbid){
			AudioController.instance.play(AudioType.Knock);
		}
		LastFrameVel = ThisFrameVel;
	
	}
}
