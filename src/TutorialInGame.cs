/*
 * Is a tutorial page that, on close, notifies TutorialManager and shows the slide hint half a
 * second later, unless CancelShowSlide stops it first.
 */
using UnityEngine;

public class TutorialInGame : MenuPage {
	
	
	public void CloseWindow()
	{
		TutorialManager.instance.onButtonClick();
		Hide();
		Invoke ("ShowSlideHand",  0.5f);
	}
	
	void ShowSlideHand ()
	{
		if(LevelGameMenuManager.instance != null)
		{
			LevelGameMenuManager.instance.showSlidehand ();	
		}
	}
	
	public void CancelShowSlide()
	{
		if(IsInvoking("ShowSlideHand"))
		{
			CancelInvoke("ShowSlideHand");	
		}
	}
}
