/*
 * Draws one level button on the area map. Show first resets it to closed with hidden, unlit stars.
 * ifOpen enables the button, shows the stars and turns the label white. ifFinished switches the
 * background and lights the first StarNum stars. SelfClicked stores the level in
 * GlobalData.NextLoadedLevel.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{	
	public UISprite[] Stars;
	public UISprite BG;
	private string BGFinished;
	private string BGUNFinished;
	private string StarAcquired;
	private string StarUNAcquired;
    private Color White = Color.white;
    private Color Gray = new Color(0.75f, 0.75f, 0.75f);
	public UILabel Level;
	private int nowlevel;
	private UIButton btn;

	private void Awake()
	{
		// Show and LevelReset use btn, so they rely on Awake having already run.
		btn = gameObject.GetComponent<UIButton>();
		BGFinished = "LevelA";
		BGUNFinished = "LevelNA";
        StarAcquired = "guanKa_XingXing_01";
		StarUNAcquired = "guanQia_MiaoBianHeiXingXing";
	}
	public void Show(int LevelNum,int StarNum,bool ifOpen,bool ifFinished)
	{
		LevelReset();
		nowlevel=LevelNum;
		Level.text = LevelNum.ToString();
        Level.color = Gray;
		if(ifOpen)
		{
			btn.isEnabled=true;
			for(int i=0;i<Stars.Length;i++)
			{
				Stars[i].gameObject.active=true;
			}
            Level.color = White;
		}
		if(ifFinished)
		{
			BG.spriteName=BGFinished;
			// StarNum must not exceed Stars.Length. A finished level that is not open gets lit
			// stars, but they stay hidden.
			for(int i=0;i<StarNum;i++)
			{
				if(!string.Equals(Stars[i].spriteName, StarAcquired))
				{
					Stars[i].spriteName = StarAcquired;
				}
			}
		}
	}
	public void LevelReset()
	{
		for(int i=0;i<Stars.Length;i++)
		{
			Stars[i].spriteName=StarUNAcquired;
			Stars[i].gameObject.active=false;
		}
		BG.spriteName = BGUNFinished;
		btn.isEnabled=false;
	}

	public void SelfClicked()
	{
		GlobalData.NextLoadedLevel = nowlevel;
	}

	public int GetClickedLevel()
	{
		return nowlevel;
	}
}
