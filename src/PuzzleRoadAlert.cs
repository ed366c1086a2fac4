/*
 * When the Player enters this trigger, it starts each road piece in anims once. Played is cleared
 * by InGameReset (only when NeedReset is set) or by Restart.
 */
using UnityEngine;

public class PuzzleRoadAlert : MonoBehaviour {

	private const string ClipName="Puzzle_Down";
		public	 GameObject[] anims;
	public bool NeedReset=true;
	bool Played=false;
	GameObject[] Target;
	bool HavePuzzleControl;
	void Awake(){
		HavePuzzleControl=true;
		Target=new GameObject[anims.Length];
		for(int i=0;i<anims.Length;i++){
			Target[i]=anims[i].transform.parent.gameObject;
		}
		// Only the first parent is checked. If it has PuzzleRoadAutoSet or PuzzleRoadReset, every
		// parent gets a Trigger message; otherwise each anim's Puzzle_Down clip is set to speed 1
		// directly.
		if(Target[0].GetComponent<PuzzleRoadAutoSet>()==null&&Target[0].GetComponent<PuzzleRoadReset>()==null){
			HavePuzzleControl=false;}
	}

		void OnTriggerEnter(Collider other){
				if(other.CompareTag("Player")&& Played==false) {
						for(int i=0;i<anims.Length;i++){
							if(HavePuzzleControl==true){
								Target[i].SendMessage ("Trigger",SendMessageOptions.DontRequireReceiver);
							}else{
								anims[i].animation[ClipName].speed=1;
							}
						}
			Played=true;
				}
		}
	public void InGameReset(){
		if(NeedReset==true){
		Played=false;
		}
	}
	public void Restart(){
		Played=false;
	}
}
