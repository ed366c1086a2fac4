using UnityEngine;

//used to translate SceneNum and LevelNum

public class LevelSceneNumTrans : MonoBehaviour {
	
	/// <summary>
	/// Scene index runs 5 ahead of level number, e.g. level 1 is scene 6.
	/// </summary>
	public static int GetSceneNumWithLevelNum(int LevelNum) {
		return LevelNum + 5;
	}
	
	public static int GetLevelNumWithSceneNum(int SceneNum) {
		return SceneNum - 5;
	}
}
