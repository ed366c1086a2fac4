/*
 * Adds nothing to DisposableSwitch and behaves exactly like its base class.
 */
using UnityEngine;

public class StayOnSwitch : DisposableSwitch {
	
}
