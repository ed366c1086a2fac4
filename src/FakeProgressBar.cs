/*
 * Runs a timed fake loading bar that resumes from GlobalData.FakeProgress. It adds 0.01 per frame,
 * and once full it tells the level manager or the first existing mini-game manager that loading is
 * done, then destroys NeedDestroyObj. The static instance is set in Awake and cleared in
 * OnDestroy.
 */
using UnityEngine;

public class FakeProgressBar : ProgressBar {
	
	protected float LastProgress;
	public GameObject NeedDestroyObj;
	
	public static FakeProgressBar instance;
	
	public UILabel Tips;
	
	public override void Awake ()
	{
		base.Awake ();
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public override void Start ()
	{
		LastProgress = GlobalData.FakeProgress;
		Tips.text = GlobalData.Tips[GlobalData.TipIndex];
	}
	
	public override void Update ()
	{
		// The step is per frame, not per second, so filling from zero takes 100 frames at any
		// frame rate.
		LastProgress += 0.01f;
		mBar.value = LastProgress;
		if(LastProgress >= 1)
		{
			if(!GlobalData.LoadingLittleGame)
			{
				LevelGameManager.instance.FakeLoadingComplete();	
			}
			else
			{
				if(MarchForwardGameManager.instance != null)
				{
					MarchForwardGameManager.instance.FakeLoadingComplete();	
				}
				else if(RollingSkyGameManager.instance != null)
				{
					RollingSkyGameManager.instance.FakeLoadingComplete();	
				}
				else if(ShootGameManager.instance != null)
				{
					ShootGameManager.instance.FakeLoadingComplete();	
				}
			}
			DestroyImmediate(NeedDestroyObj);
		}
	}
}
