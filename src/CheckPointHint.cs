/*
 * Slides a hint in from the right and back out. On enable it returns to its start. It moves left
 * 10 units per frame until x drops below LeftMax, then holds. Once 1.5 seconds have passed since
 * StayStartTime was last set, it moves right until it passes its start and switches itself off.
 */
using UnityEngine;

public class CheckPointHint : MonoBehaviour {
	private static int Mode_Left = 1;
	private static int Mode_Stay = 2;
	private static int Mode_Right = 3;
	public int LeftMax;
	private Vector3 LeftSpeed = Vector3.left * 10;
	private Vector3 RightSpeed = -Vector3.left * 10;
	private Vector3 InitialPos;
	private Transform tr;
	private int nowmode;
	private float StayStartTime;
	private float StayTime = 1.5f;
	
	void Awake()
	{
		nowmode = Mode_Left;
		tr = this.transform;
		InitialPos = tr.localPosition;
	}
	// Use this for initialization
	void Start () {
		this.gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(nowmode == Mode_Left)
		{
			tr.localPosition += LeftSpeed;
		}
		else if(nowmode == Mode_Right)
		{
			tr.localPosition += RightSpeed;
		}
		
		if(tr.localPosition.x < LeftMax && nowmode == Mode_Left)
		{
			nowmode = Mode_Stay;
			StayStartTime = Time.time;
		}
		else if(tr.localPosition.x > InitialPos.x)
			this.gameObject.active = false;
		
		if(Time.time > StayStartTime + StayTime)
		{
			nowmode = Mode_Right;	
		}
	}
	
	void OnEnable()
	{
		tr.localPosition = InitialPos;
		StayStartTime = Time.time;
		nowmode = Mode_Left;
	}
}
