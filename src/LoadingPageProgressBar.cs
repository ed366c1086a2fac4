/*
 * Mirrors LevelLoad's progress on the bar each frame and shows the next loading tip, wrapping the
 * index back to 0 after the last tip.
 */
using UnityEngine;

public class LoadingPageProgressBar : ProgressBar {
	
	public LevelLoad ll;
	public UILabel Tips;
	
	public override void Start ()
	{
		base.Start ();
		GlobalData.TipIndex++;
		if(GlobalData.TipIndex > GlobalData.Tips.Length - 1)
		{
			GlobalData.TipIndex = 0;	
		}
		Tips.text = GlobalData.Tips[GlobalData.TipIndex];
	}
	
	public override void Update ()
	{
		mBar.value = ll.progress;
	}
}
