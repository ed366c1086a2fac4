// Plain stand-in for the NGUI library (global namespace, as NGUI has it): widgets, buttons,
// toggles, progress bars, scroll views and tweens as state a run can read. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	float fill = 1;
	/// <summary>Kept in 0..1, as NGUI keeps it.</summary>
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

/// <summary>A click flips it, or turns on a tab of a group (its others turn off); the objects it shows follow its
/// value and the handlers the scene wires run on each change (as NGUI's UIToggledObjects and onChange).</summary>
public class UIToggle : MonoBehaviour
{
	public int group;
	public GameObject[] activate = new GameObject[0];
	public System.Action onChange;
	bool on;
	public bool value
	{
		get { return on; }
		set
		{
			if (on == value) return;
			on = value;
			if (on && group != 0)
				foreach (UIToggle t in FindObjectsOfType(typeof(UIToggle))) if (t != this && t.group == group) t.value = false;
			foreach (GameObject g in activate) g.SetActiveRecursively(on);
			if (onChange != null) onChange();
		}
	}
	void OnClick() { value = group != 0 || !on; }
}

public class UIProgressBar : MonoBehaviour
{
	float current;
	/// <summary>Kept in 0..1, as NGUI keeps it.</summary>
	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

public class UIScrollView : MonoBehaviour
{
	Vector3 start;
	bool hasStart;
	/// <summary>Puts the view back where it started.</summary>
	public void ResetPosition()
	{
		if (!hasStart) { start = transform.localPosition; hasStart = true; }
		transform.localPosition = start;
	}
	/// <summary>Moves the view by the given amount.</summary>
	public void MoveRelative(Vector3 relative)
	{
		if (!hasStart) { start = transform.localPosition; hasStart = true; }
		transform.localPosition += relative;
	}
}

public class UIRoot : MonoBehaviour { }

/// <summary>A tween runs its factor from 0 to 1 over its duration and applies it.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float factor { get; private set; }
	public bool isPlaying { get; private set; }
	public void PlayForward() { isPlaying = true; enabled = true; }
	public void ResetToBeginning() { factor = 0; Apply(0); }
	void Update()
	{
		if (!isPlaying) return;
		factor = duration > 0 ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1;
		Apply(factor);
		if (factor >= 1) isPlaying = false;
	}
	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	public float value { get; private set; }
	protected override void Apply(float f) { value = Mathf.Lerp(from, to, f); UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
}
