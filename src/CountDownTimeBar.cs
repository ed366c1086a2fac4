/*
 * Empties a progress bar, reset to full at Start, over PeriodTime seconds while the level runs;
 * this Update does no recolouring.
 */
using UnityEngine;

public class CountDownTimeBar : ProgressBar {
	
	public float PeriodTime;
	
	public override void Awake ()
	{
		base.Awake ();
	}
	
	public override void Start ()
	{
		base.BarValueReset();
	}
	
	public override void Update ()
	{
		if(sprite == null || colors.Length == 0)
		{
			return;
		}
		if(LevelGameManager.instance.Started && !FloatEqual(PeriodTime, 0) && !LevelGameManager.instance.getFinished())
		{
			// With PeriodTime 20, each second removes 1/20, so a full bar empties in 20 seconds.
			mBar.value -= Time.deltaTime/PeriodTime;
		}
	}
	
	private bool FloatEqual(float a, float b)
	{
		return Mathf.Abs(a-b) < 0.01f;	
	}
}
