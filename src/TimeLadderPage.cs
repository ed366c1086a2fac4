/*
 * Is the level info page. It lists the five threshold times, lights the stars already earned and
 * places the best time on a bar. Show copies and reverses LevelGameManager's ladder. Closing
 * resets the stars and resumes the game, and UseCard closes the page before spending a free card.
 */
using UnityEngine;

public class TimeLadderPage : MenuPage {
	
	public UILabel[] TimeDisplay;
	public UISprite[] Stars;
	public UILabel MissionNum;
	public UILabel CardNum;
	
	private string StarNonAcquireSpriteName = "guanQia_HeiXingXing_01";
	private string StarAcquireSpriteName = "guanQia_LiangXingXing_01";
	private float LevelBest;
	public UIProgressBar mBar;
	
	private int[] Times = new int[5];
	
	
	public override void Show ()
	{
		base.Show ();
		MissionNum.text = LevelGameManager.instance.NowLevel.ToString();
		CardNum.text = LevelGameManager.instance.FreePlayCard.ToString();
		
		GetTimes();
		// Swapping 0 with 4 and 1 with 3 reverses the five entries; PercentageCalculate below
		// reads this reversed order.
		ReverseArray();
		LevelBest = LevelGameManager.instance.HistoryBest;
		
		for(int i = 0;i < TimeDisplay.Length;i++)
		{
			TimeDisplay[i].text = GenericFunction.IntToTimeString(Times[i]);	
		}
		
		// Lights the first k stars, k being the saved count for this level; CloseWindow later
		// resets all stars to unlit.
		for(int i = 0,k = PlayerData.Level_GetStars(LevelGameManager.instance.NowLevel);i < k;i++)
		{
			Stars[i].spriteName = StarAcquireSpriteName;
		}
		
		mBar.value = PercentageCalculate(LevelBest);
		// A best time of zero leaves the bar empty.
		if(FloatEqual(LevelBest, 0))
		{
			mBar.value = 0;	
		}
	}
	
	

	public void CloseWindow()
	{
		for(int i = 0;i < Stars.Length;i++)
		{
			Stars[i].spriteName = StarNonAcquireSpriteName;	
		}
		
		LevelGameManager.instance.GameState = LevelGameManager.GameState_Running;
		LevelGameManager.instance.ResumeTimeScale();
		
		base.Hide();	
	}
	
	
	public void UseCard()
	{
		CloseWindow();
		// NoCard.Hide reads this flag, restores time scale and running state, and clears it.
		LevelGameManager.instance.NeedResetInNoCard = true;
		LevelGameManager.instance.UseFreeCard();
	}
	
	
	private void ReverseArray()
	{
		int tmp = Times[0];
		Times[0] = Times[4];
		Times[4] = tmp;
		tmp = Times[1];
		Times[1] = Times[3];
		Times[3] = tmp;
	}
	
	private void GetTimes()
	{
		int[] ladder = LevelGameManager.instance.GetTimeLadder();
		// Copies five entries, so the manager's ladder needs at least five.
		for(int i = 0;i < Times.Length;i++)
		{
			Times[i] = ladder[i];	
		}
	}
	
	/// <summary>
	/// Uses the fifths mapping, as in the star settle bar, here applied to the reversed Times.
	/// </summary>
	private float PercentageCalculate(float TIME)
	{
		float result = 0;
		float temp = 0;
		int k = 0;
		k = Times.Length - 1;
		for(; k >= 0;k--)
		{
			if(TIME < Times[k] || FloatEqual(TIME, Times[k]))
			{
				temp = (k+1)*0.2f;	
				break;
			}
		}
		if(FloatEqual(temp,0))
		{
			result = temp + (1-(TIME-Times[0]) / (float)(Times[0] - Times[1]))*0.2f;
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
			result = temp + (1-(TIME - Times[k+1]) / (float)(Times[k] - Times[k+1]))*0.2f;
		}
		return result;
	}
	
	private bool FloatEqual(float a, float b)
	{
		return Mathf.Abs(a-b) < 0.01f;	
	}
	
}
