/*
 * Plays a floating "added balls" pop-up. Awake records the starting position, scale and colours.
 * Each time the object is enabled, OnEnable puts those values back, so Awake must run first. Every
 * frame after that it rises, grows and fades until it passes a height and switches itself off.
 * Callers set the shown number with SetAddNum.
 */
using UnityEngine;

public class AddBallHint : MonoBehaviour {

	public UILabel addnum;
	public UILabel AddOp;
	private UnityEngine.Vector3 InitialPos;
	private UnityEngine.Vector3 InitialScale;
	private UnityEngine.Transform tr;
	private UnityEngine.Vector3 MoveSpeed = UnityEngine.Vector3.up * 1.5f;
	private UnityEngine.Vector3 ScaleSpeed = new UnityEngine.Vector3(1,1,0) * 0.01f;
	private UnityEngine.Color ColorSpeed = new UnityEngine.Color(0,0,0,0.03f);
	public UISprite Ball;
	private UnityEngine.Color BallInitialColor;
	private UnityEngine.Color AddOpInitialColor;
	private UnityEngine.Color addnumInitialColor;

	void Awake()
	{
		tr = this.transform;
		InitialPos = tr.localPosition;
		InitialScale = tr.localScale;
		BallInitialColor = Ball.color;
		AddOpInitialColor = AddOp.color;
		addnumInitialColor = addnum.color;
	}

	void Start () {
		gameObject.SetActiveRecursively (false);
	}
	
	// Update is called once per frame
	void Update () {
		tr.localPosition += MoveSpeed;
		tr.localScale += ScaleSpeed;
		Ball.color -= ColorSpeed;
		AddOp.color -= ColorSpeed;
		addnum.color -= ColorSpeed;
		// The steps are per frame, not scaled by time. Starting from y 0 at 1.5 units per frame, y
		// first passes 50 on frame 34 (51). By then alpha has dropped by 1.02, so the sprites are
		// fully faded.
		if(tr.localPosition.y > 50)
		{
			gameObject.SetActiveRecursively(false);
		}
	}

	public void SetAddNum(int i)
	{
		addnum.text = i.ToString ();
	}

	void OnEnable()
	{
		tr.localPosition = InitialPos;
		tr.localScale = InitialScale;
		Ball.color = BallInitialColor;
		AddOp.color = AddOpInitialColor;
		addnum.color = addnumInitialColor;
	}
}
