/*
 * Tints a sprite along the colors list according to the UIProgressBar's value, recolouring every
 * frame; the subclasses shown replace Update to drive the value instead.
 */
using UnityEngine;

[RequireComponent(typeof(UIProgressBar))]
public class ProgressBar : MonoBehaviour {

	public UISprite sprite;
	protected UIProgressBar mBar;
	public Color[] colors = new Color[]{Color.red, Color.yellow, Color.green};

	public virtual void Awake ()
	{
		mBar = GetComponent<UIProgressBar>();
	}
	
	public virtual void Start ()
	{
		Update ();
	}
		
	public virtual void Update ()
	{
		if (sprite == null || colors.Length == 0) return;
		ColorSwitch();
	}
	
	public void ColorSwitch()
	{
		float f = mBar.value;
		// With three colours and value 0.75, f is 1.5, so the tint is halfway between yellow and
		// green.
		f *= (colors.Length - 1);
		int val = Mathf.FloorToInt(f);
		Color c = colors[0];
		if(val >= 0)
		{
			if(val+1 < colors.Length)
			{
				float rem = f - val;
				c = Color.Lerp(colors[val], colors[val+1], rem);
			}
			else if(val < colors.Length)
			{
				c = colors[val];
			}
			else
			{
				c = colors[colors.Length - 1];
			}
		}
		// Keeps the sprite's own alpha; only RGB changes.
		c.a =  sprite.color.a;
		sprite.color = c;
	}
	
	public void SetColor(Color c)
	{
		sprite.color = c;	
	}
	
	public virtual void BarValueReset()
	{
	  mBar.value = 1;	
	}

}
