/*
 * Popup page that adds nothing to the base MenuPage behaviour.
 */
using UnityEngine;

public class Rate : MenuPage {
	
}
