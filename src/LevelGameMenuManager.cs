/*
 * Acts as the hub for the level's menus: game code calls the static instance, set in Awake and
 * cleared in OnDestroy. It forwards life, time, star, card and show or hide requests to the
 * matching menu page, and it also shows a slide-hand hint that hides itself four seconds later.
 */
using UnityEngine;
using System.Collections;

public class LevelGameMenuManager : MonoBehaviour {

	public static LevelGameMenuManager instance;
	
	public  InGameMenu igm;
	public  FinishMenu fm;
	public  PauseMenu pm;
	public  GameOverMenu gom;
	public  NoBall nbm;
	public  TutorialInGame igtuto;
	public  TimeLadderPage tlp;
	public  BigSaleMenu bsm;
	public  GiftAddFiveMenu gafm;
	
	public GameObject slideHand;
	
	void Awake()
	{
		instance = this;	
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public void ShowTutorial()
	{
		if(igtuto != null)
		{
			igtuto.Show();	
		}
	}
	
	public void ShowTimeLadderPage()
	{
		if(tlp != null)
		{
			tlp.Show();	
		}
	}
	
	public void InGameMenuInitial(int lifenum, int time)
	{
		igm.SetLifenumber(lifenum);
		igm.SetTime(time);
	}
	
	public void InGameMenuSetLife(int lifenum)
	{
		igm.SetLifenumber(lifenum);
	}
	
	public void InGameMunuStarMinus()
	{
		igm.StarMinus();
	}
	
	public void InGameMenuResetTimeBar(int t)
	{
		igm.ResetTimeBar(t);
	}
	
	public void UpdateTime(float time)
	{
		igm.SetTime(time);
	}
	
	public void InGameMenuLifeColor(Color c)
	{
		igm.SetLifeNumberColor(c);
	}
	
	public void PauseMenuSetFreeCardNum(int cardnum)
	{
		pm.UpdateCardNumber(cardnum);
	}
	
	public void PauseMenuUpdate()
	{
		// Only refreshes the pause menu while it is active, so a card change elsewhere does not
		// open it.
		if(pm.gameObject.active)
		{
			pm.Show();
		}
	}
	
	public void GamePassed()
	{
		fm.Show();
	}
	
	public void GameOver()
	{
		igm.Hide();
		gom.Show();
	}
	
	public void ShowNoBall()
	{
		nbm.Show();	
	}
	
	private void EnableFinishMenu()
	{
		fm.Show();
	}
	
	public void Pause()
	{
		pm.Show();
		// Cancels the tutorial's delayed slide hint so it cannot appear over the pause menu.
		if(igtuto != null)
		{
			igtuto.CancelShowSlide();
		}
	}
	
	public void Resume()
	{
		pm.Hide();
	}
	
	public void ShowBigSale()
	{
		bsm.Show();	
	}
	
	public void OverMenuUseCard()
	{
		gom.Hide();
		igm.Show();	
	}
	
	//slidehand
	public void showSlidehand()
	{
		if(slideHand != null)
		{
			slideHand.SetActiveRecursively(true);
			// Each call starts its own timer, so calling twice within four seconds lets the first
			// timer hide the hand early.
			StartCoroutine(hideSlidehandDelay());
		}
	}
	
	IEnumerator hideSlidehandDelay()
	{
		yield return new WaitForSeconds(4.0f);
		hideSlidehand();
	}
	
	public void hideSlidehand()
	{
		// Makes the delayed hide a no-op when the hand was already hidden.
		if(!slideHand.active)
		{
			return;
		}
		slideHand.SetActiveRecursively(false);
	}
	
	public void ShowGiftAddFive()
	{
		gafm.Show();
	}
	
	public void Restart()
	{
		igm.Show();
		igm.Restart();
		fm.Restart();
		fm.Hide();
		pm.Hide();
		Platform.hideFeatureView();
	}
	
	public void ButtonClicked()
	{
		AudioController.instance.play(AudioType.Click);
	}
}
