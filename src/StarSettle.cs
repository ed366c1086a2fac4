/*
 * Animates the end-of-level star bar: it rises toward the fraction earned by the player's time and
 * pushes the best bar along when it passes it. Each time the fill reaches another fifth and the
 * time beats that star's threshold, it awards a star through FinishMenu. SetTimeLadder has to fill
 * the thresholds before Start runs Initial.
 */
using UnityEngine;

public class StarSettle : ProgressBar {
	
	public FinishMenu fm;
	private float PlayerFinalTime;
	public float fillspeed;
	private float wantedPercentage;
	private float HistoryBest;
	public UIProgressBar BestBar;
	
	private int starlevel;
	private string SpriteName;
	private string InitialSpriteName;
	
	/// <summary>
	/// Threshold seconds per star, read as decreasing; star n needs a time under entry n-1.
	/// </summary>
	private int[] TimeLadder = new int[5];
	
	public override void Awake ()
	{
		base.Awake ();
		BarValueReset();
		wantedPercentage = 0;
		starlevel = 1;
	}
	
	public override void Start ()
	{
		base.Start ();
		// To initial star settle bar
		Initial();
	}
	
	public override void Update ()
	{
		if(sprite == null || colors.Length == 0)
		{
			return;
		}
		if(mBar.value < wantedPercentage)
		{
			mBar.value += Time.deltaTime*fillspeed;
		}
		if(mBar.value > BestBar.value)
		{
			BestBar.value = mBar.value;
		}
		// When the time misses the threshold, starlevel does not advance, and this check simply
		// repeats each frame.
		if(mBar.value > 0.2f*starlevel || VeryAccurateFloatEqual(mBar.value, 0.2f*starlevel))
		{
			if((int)PlayerFinalTime < TimeLadder[starlevel-1])
			{
				fm.StarObtain(starlevel-1);
				starlevel++;
			}
		}
	}
	
	private void Reset()
	{
		mBar.value = 1;
	}
	
	private bool FloatEqual(float a, float b)
	{
		return Mathf.Abs(a-b) < 0.01f;	
	}
	
	private bool VeryAccurateFloatEqual(float a, float b)
	{
		return Mathf.Abs(a-b) < 0.0000001f;	
	}
	
	public override void BarValueReset()
	{
		mBar.value = 0;
		wantedPercentage = 0;
	}
	
	public void Initial()
	{
		// Initial the Previous level record time bar
		HistoryBest = LevelGameManager.instance.HistoryBest;
		BestBar.value = PercentageCalculate(HistoryBest);
		if(FloatEqual(HistoryBest, 0))
		{
			BestBar.value = 0;	
		}
		
		// Reset progress bar
		BarValueReset();
		
		// Initial current time to progress bar
		PlayerFinalTime = LevelGameManager.instance.GetPlayedTime();
		wantedPercentage = PercentageCalculate(PlayerFinalTime);
	}
	
	/// <summary>
	/// Finds the tightest threshold met, worth k+1 fifths, and then adds part of a fifth by
	/// position toward the next. With ladder 60,50,40,30,20 and time 45, k is 1, giving 0.4 +
	/// (1-5/10)*0.2 = 0.5.
	/// </summary>
	private float PercentageCalculate(float TIME)
	{
		float result = 0;
		float temp = 0;
		int k = 0;
		k = TimeLadder.Length - 1;
		for(; k >= 0;k--)
		{
			if(TIME < TimeLadder[k] || FloatEqual(TIME, TimeLadder[k]))
			{
				temp = (k+1)*0.2f;	
				break;
			}
		}
		if(FloatEqual(temp,0))
		{
			// If the time is slower than every threshold, 65 gives 0.1 and 70 or more clamps to 0.
			result = temp + (1-(TIME-TimeLadder[0]) / (float)(TimeLadder[0] - TimeLadder[1]))*0.2f;
			if(result < 0)
			{
				result = 0;	
			}
		}
		else if(FloatEqual(temp, 1))
		{
			result = 1.0f;	
		}
		else
		{
			result = temp + (1-(TIME - TimeLadder[k+1]) / (float)(TimeLadder[k] - TimeLadder[k+1]))*0.2f;
		}
		return result;
	}
	
	public void SetTimeLadder(int[] ladder)
	{
		TimeLadder = new int[5];
		for(int i = 0;i < ladder.Length;i++)
		{
			TimeLadder[i] = ladder[i];	
		}
	}
	
	public void Restart()
	{
		starlevel = 1;	
	}
}
