using UnityEngine;

/// <summary>
/// Trails behind the target at a speed-based distance and damped height, turning only around Y.
/// </summary>
public class CamFollow :MonoBehaviour {

	public	Transform target;
	public 		Transform Ball;
	private float distance =1.05f;
	public float heightDamping;
	public float rotationDamping = 3.0f;

	public float distanceDamping=2f;

	private float height;
	private float heightTop;
	private float heightBottom;
	public float LowestFollowHeight;

	public float	BaseDistance;

	public float HeightNotFollowDistance;
	public float HeightNotFollowDistanceDamping;

	private bool ChangeHeight;
	private float initialDistanceDamping;
	private BallMove bm;
	private RaycastHit[] hits;
	Vector3 InitialEular;
	float delta;
	// Use this for initialization
	void Start () {
		InitialEular=transform.eulerAngles;
		distanceDamping=3f;
		HeightNotFollowDistance=0.05f;
		HeightNotFollowDistanceDamping=distanceDamping*0.3f;
		BaseDistance=2.5f;
		height=0.75f;
		heightTop=1.5f;
		heightBottom=0.5f;
		heightDamping=3.0f;
		bm=Ball.GetComponent<BallMove>();
		ChangeHeight=false;
		initialDistanceDamping=distanceDamping;
		delta=Time.fixedDeltaTime;
	}


	void FixedUpdate ()
	{
		distanceDamping=initialDistanceDamping;
		// Early out if we don't have a target
		if (!target)
			return;
		float speed=bm.GetSpeed();
		float flatSpeed=bm.GetNOYSpeed();

		//follow damping rule
		rotationDamping=speed*3;
		if(bm.GD.OnGround==false){
			rotationDamping=3;}
		rotationDamping=Mathf.Clamp(rotationDamping,0f,12f);
		// Example: horizontal speed 6 gives 2.5+2.7=5.2; the clamp range is 2.5 to 6.5.
		float NowDis=BaseDistance+(flatSpeed)*0.45f;
		NowDis=Mathf.Clamp(NowDis,BaseDistance,6.5f);


		//height under threshold
		if(target.position.y<LowestFollowHeight){
			// Below LowestFollowHeight the camera closes in slowly and stops following height,
			// watching the fall.
			NowDis=HeightNotFollowDistance;
			distanceDamping=HeightNotFollowDistanceDamping;	}


		distance=Mathf.Lerp(distance,NowDis,distanceDamping*delta);
		//calculate the camera's have to rotate degree
		float wantedRotationAngle = target.eulerAngles.y;
		float currentRotationAngle ;
		float wantedHeight;
		currentRotationAngle=transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damp the rotation around the y-axis
		currentRotationAngle=Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*delta);

		//only rotate on y-axis
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		//first set the camera's position equal to ball's
		transform.position = target.position;
		//then to set the camera with rights distance and rotation
		transform.position -= currentRotation * Vector3.forward * distance;
		//height changes
		if(bm.GetSpeedY()<-0.1f&&ChangeHeight==true){
			// On slopes, moving down lifts the camera to 1.5 and moving up lowers it to 0.5.
			wantedHeight = target.position.y + heightTop;}
		else if(bm.GetSpeedY()>0.1f&&ChangeHeight==true){
			wantedHeight = target.position.y + heightBottom;
		}else{
			//calculate with height
			wantedHeight = target.position.y + height;
		}

		//only change height when camera over height
		if(target.position.y>LowestFollowHeight){
			currentHeight=Mathf.Lerp(currentHeight,wantedHeight,heightDamping*delta);
		}
		//only change camera y
		transform.position=new Vector3(transform.position.x,currentHeight,transform.position.z);

		//always look at the target
		transform.LookAt (target);


	}
	public void CameraFastReset(){
		// Snaps without damping and sits one unit above the target.
		transform.position=target.position+Vector3.up;
		transform.position -= Quaternion.Euler(0, target.eulerAngles.y, 0) * Vector3.forward * distance;
		transform.LookAt (target);
	}
	public void SetHeightChange(bool b){
		ChangeHeight=b;
	}
	public void Restart(){
		transform.eulerAngles=InitialEular;
	}
}
