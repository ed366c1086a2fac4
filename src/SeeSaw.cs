/*
 * Each frame, clamps this object's x rotation to at most 30 degrees either side of level.
 */
using UnityEngine;

public class SeeSaw : MonoBehaviour {

	private void Start () {
	
	}
	
	/// <summary>
	/// eulerAngles.x reads from 0 to 360, and values above 180 mean a negative tilt. So 45 becomes
	/// 30 and 300 becomes 330, while 200 is left alone.
	/// </summary>
	private void Update () {
		if (transform.eulerAngles.x > 30f)
		{
			if (transform.eulerAngles.x < 180f)
			{
				transform.eulerAngles = new Vector3(30f, transform.eulerAngles.y, transform.eulerAngles.z);
			}
		}
		
		if (transform.eulerAngles.x < 330f)
		{
			if (transform.eulerAngles.x > 180f)
			{
				transform.eulerAngles = new Vector3(330f, transform.eulerAngles.y, transform.eulerAngles.z);
			}
		}
	}
}
