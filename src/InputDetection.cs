/*
 * Turns player input into BallMove calls each physics step. On iPhone, one-finger drags below the
 * top 20% of the screen become movement; on other platforms, WASD moves the ball and Space boosts
 * it.
 */
using UnityEngine;

public class InputDetection : MonoBehaviour {


	public Transform PlayerBall;
	BallMove bm;

	float xbase;
	float ybase;
	Vector2 prePos = Vector2.zero;
	Vector2 deltaPos = Vector2.zero;
	float preTime;
	float deltaTime;
 
	int ScreenHeight;
	float TopLine;
	float TopRatio = 0.8f;

	/// <summary>
	/// Screen height is read only once, so TopLine does not follow later resolution changes.
	/// </summary>
	void Awake () {
		ScreenHeight = Screen.height;

		// TopLine is 80% of the screen height in pixels, measured from the bottom. For example, a
		// screen 1136 px high gives 908.8, and touches above that line are ignored.
		TopLine = ScreenHeight*TopRatio;
		if(PlayerBall){
			bm = PlayerBall.GetComponent<BallMove>();
		}
	
	}
	
	void FixedUpdate () {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Moved){
					if(Input.GetTouch(0).position.y<TopLine){
						// Passes the finger's movement since the last processed touch and the time
						// it took, then stores this touch as the new base.
						deltaPos = Input.GetTouch(0).position - prePos;
						deltaTime = Time.time - preTime;
						bm.MoveWithFinger(deltaPos,deltaTime);
						prePos = Input.GetTouch(0).position;
						preTime = Time.time;
					}
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Began){
					if(Input.GetTouch(0).position.y<TopLine){
						prePos = Input.GetTouch(0).position;
						preTime = Time.time;

					}

				}
			}

		}
		else{
			if(Input.GetKey(KeyCode.W)){
				// Each key held passes a unit direction with a time of 1 on every physics step.
				bm.MoveWithFinger(Vector2.up,1);
			}
			if(Input.GetKey(KeyCode.S)){
				bm.MoveWithFinger(-Vector2.up,1);
			}
			if(Input.GetKey(KeyCode.A)){
				bm.MoveWithFinger(-Vector2.right,1);
			}
			if(Input.GetKey(KeyCode.D)){
				bm.MoveWithFinger(Vector2.right,1);
			}
			if(Input.GetKeyDown(KeyCode.Space)){
				bm.Boost();
			}
		}

	}


}
