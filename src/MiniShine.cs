/*
 * Pulses the sprite alpha between 0 and 1 by 0.03 per frame, reversing at each end.
 */
using UnityEngine;

public class MiniShine : MonoBehaviour {
	private UISprite self;
	private bool GetSelf = false;
	private Color Increment = new Color(0,0,0,0.03f);
	void Update () {
		if(!GetSelf)
		{
			self = GetComponent<UISprite>();
			GetSelf = true;
		}
		if(self.color.a <= 0)
			Increment.a = 0.03f;
		else if(self.color.a >= 1)
			Increment.a = -0.03f;
		self.color += Increment;
		
	
	}
}
