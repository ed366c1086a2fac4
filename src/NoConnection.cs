/*
 * Popup whose only action closes itself through PopUpWindow.
 */
using UnityEngine;

public class NoConnection : MenuPage {
	
	public void CloseWindow()
	{
		PopUpWindow.instance.CloseNoConnection();
	}
}
