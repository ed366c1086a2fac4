/*
 * Declares a target rigidbody, size fields and three groups of three UILabel fields, and defines
 * no methods.
 */
using UnityEngine;
public class SpeedTest : MonoBehaviour {
	public Rigidbody Target;
	float ratio;
	int height,width;
	
	
	
	public UILabel AccX,AccY,AccZ;
	public UILabel UnbiasedX,UnbiasedY,UnbiasedZ;
	public UILabel AltitudeX,AltitudeY,AltitudeZ;
	
	
	
}
