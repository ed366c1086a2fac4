/*
 * A tutorial page whose close button closes the main menu's secondary pages.
 */
using UnityEngine;
public class TutorialPage : MenuPage
{
    public TutorialPage()
    {
    }
    
	public void CloseWindow()
	{
		MainMenuPageSwitch.instance.CloseSecondaryPages ();
	}
}
