/*
 * Runs in the loading scene. It maps GlobalData.NextLoadedLevel through GameInfo to a scene index
 * and stores a second value in GlobalData, the mini-game index or the ball limit. It then loads
 * that scene asynchronously. Level 0, or any level above LevelNumbers, loads scene 0. progress
 * climbs toward 0.4 while loading and is passed to GlobalData.FakeProgress when this object is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class LevelLoad : MonoBehaviour {

	private AsyncOperation async;

	public float progress;

	private int levelnumber;
	private int levelscenenumber;

	private void Start () {

		Platform.hideFeatureView();

		progress = 0f;
		
		levelnumber = GlobalData.NextLoadedLevel;

		if (levelnumber == 0 || levelnumber>GlobalData.LevelNumbers)
		{
			levelscenenumber = 0;
		}
		else
		{
			if(GlobalData.LoadingLittleGame)
			{
				// Mini-game numbers are shifted by beforelevelstartline before lookup. The
				// LevelNumbers bound above also applies to them.
				float[] levelInfo = GameInfo.GetLevelInfo(levelnumber - GameInfo.beforelevelstartline);

				levelscenenumber = (int)levelInfo[0];
				GlobalData.NextLoadedIndex = (int)levelInfo[1];

			}
			else
			{
				float[] levelInfo = GameInfo.GetLevelInfo(levelnumber);

				levelscenenumber = (int)levelInfo[0];
				GlobalData.LevelBallLimit = (int)levelInfo[1];
			}
		}
		StartCoroutine (loading());
	}
	
	private void Update () {
	
		// Grows 0.01 per frame, so it depends on frame rate and reaches 0.4 after about 40 frames.
		if (async != null && progress < 0.4f)
			progress += 0.01f;
	}

	private IEnumerator loading()
	{
		async = Application.LoadLevelAsync (levelscenenumber);
		
		yield return async;

	}
	private void OnDestroy()
	{
        GlobalData.FakeProgress = progress;
	}
}
