/*
 * A checkpoint: the first Player-tagged entry makes RespawnTrans the ball's respawn point, plays
 * the check-point sound and shows a hint. On devices flagged as good, it spawns two particle
 * children, one shown before activation and one after, and swaps them when activated. InGameReset
 * keeps the particles matching the current state, and Restart rearms the checkpoint.
 */
using UnityEngine;
public class RespawnPlace : MonoBehaviour {

	bool Triggered;
	public Transform RespawnTrans;
	GameObject ResParticleBefore;
	GameObject ResParticleAfter;
	void Awake(){
		// Without particles both fields stay null, and each particle step below checks for that.
		if(GlobalData.isGoodDevice){
			ResParticleBefore = Instantiate(Resources.Load("DynamicPrefab/ResParticle_Before")) as GameObject;
			ResParticleAfter = Instantiate(Resources.Load("DynamicPrefab/ResParticle_After")) as GameObject;
			ResParticleBefore.transform.parent = transform;
			ResParticleAfter.transform.parent = transform;
			ResParticleBefore.transform.position = transform.position+new Vector3(0,-0.2f,0);
			ResParticleBefore.transform.rotation = transform.rotation;
			ResParticleAfter.transform.position = transform.position+new Vector3(0,0.3f,0);
			ResParticleAfter.transform.rotation = transform.rotation;
		}
	}
	void Start () {

		Triggered = false;

 		// Hidden at start so that only the before particles show.
 		if(ResParticleAfter != null){
 			ResParticleAfter.SetActiveRecursively(false);
 		}
	}


	void OnTriggerEnter(Collider other){
		// Only the first entry counts; later passes leave the respawn point alone until Restart.
		if(!Triggered){
			if(other.CompareTag("Player")){
				Triggered = true;
				other.GetComponent<BallMove>().RespawnPlace = RespawnTrans;
				if(ResParticleAfter != null){
					ResParticleAfter.SetActiveRecursively(true);
		 			ResParticleBefore.SetActiveRecursively(false);
		 		}
		 		AudioController.instance.play(AudioType.CheckPoint);
		 		LevelGameManager.instance.ShowCheckPointHint();
			}
		}
	}
	/// <summary>
	/// Triggered is kept across an in-game reset, so an activated checkpoint stays active and only
	/// the particle matching its state is left on.
	/// </summary>
	public void InGameReset(){
		if(!Triggered){
			if(ResParticleAfter != null){
				ResParticleAfter.SetActiveRecursively(false);
		 	}
		}
		else{
			if(ResParticleBefore != null){
				ResParticleBefore.SetActiveRecursively(false);
		 	}
		}

	}
	public void Restart(){
		Triggered = false;
		if(ResParticleBefore != null){
			ResParticleAfter.SetActiveRecursively(false);
			ResParticleBefore.SetActiveRecursively(true);
		}
	}
}
