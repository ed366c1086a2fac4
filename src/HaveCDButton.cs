/*
 * Adds a cooldown to a UIButton. clicked() disables the button and fills the child FillMask
 * sprite. While cooling, the fill drains 1/CDTime per second, so with CDTime 5 it empties in 5
 * seconds, and the button is enabled again once the fill is within 0.00001 of zero.
 */
using UnityEngine;

public class HaveCDButton : MonoBehaviour {
	public float CDTime=5f;

	UIButton button;
	UISprite FillMask; 
	bool isincd;
	// Use this for initialization
	void Start () {
		button=transform.GetComponent<UIButton>();
		FillMask=transform.FindChild("FillMask").GetComponent<UISprite>();
		isincd=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isincd)
		{
			cooldown();
		}
	}
	
	void clicked()
	{
		button.isEnabled=false;
		isincd=true;
		FillMask.fillAmount=1;
	}
	
	void cooldown()
	{
		FillMask.fillAmount-=Time.deltaTime*(1/CDTime);
		if(FloatEqual(FillMask.fillAmount,0))
		{
			button.isEnabled=true;
			isincd=false;
		}
	}
	bool FloatEqual(float x,float y)
	{
		const float Tolerance = 0.00001f;
		float result = x-y;
		if(result>-Tolerance&&result<Tolerance)
		{
			return true;
		}
		return false;
	}
}
