/*
 * Tracks five star sprites for the current attempt, switching one to the lost sprite per StarMinus
 * call and restoring all of them on Restart.
 */
using UnityEngine;

public class NowStars : MonoBehaviour {
	 
	 private int nowstarnum;
	 private string SpriteName;
	 private string InitialSpriteName;
	 public UISprite[] Stars = new UISprite[5];

	// Use this for initialization
	void Start () {
		InitialSpriteName = "guanKa_XingXing_02";
		SpriteName = "youXinei_JieSuan_XingXing_01";
		nowstarnum = 5;	
	}
	
	public void StarMinus()
	{
		if(nowstarnum >= 1)
		{
			// The first call changes index 4, then 3, down to 0.
			nowstarnum--;
			Stars[nowstarnum].spriteName = SpriteName;
		}
	}
	
	public void Restart()
	{
		nowstarnum = 5;
		for(int i = 0;i < Stars.Length;i++)
		{
			Stars[i].spriteName = InitialSpriteName;	
		}
	}
}
