/*
 * Drives the player ball by turning camera-relative finger or mouse slides into rigidbody forces.
 * FixedUpdate caps horizontal speed, rolls the visual RotateBall, turns the body toward its travel
 * direction and plays the rolling sound. Below 0.4 speed, and off moving platforms, it enters a
 * low speed mode: physics velocity is zeroed and the transform slides forward under Friction until
 * a touch, collision, trigger or Boost calls ReturnToNormal. Platforms register through EnterPlain
 * and LeavePlain, and speed on a platform is measured relative to it. Falling below DeadHeight
 * counts a death and respawns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BallMove : MonoBehaviour {
	public float maxspeed=8;

	public BaseGameManager BGM;
	public float ForceAdded;

	public GroundedDetection GD;
	private	Transform tr;

	private Rigidbody rig;

	private float RatioOnPc;

	public float BallanceRatio=1f;

	private float RatioOnAndroid;

	private Plain P;

	private float Xratio=1f;
	private float Yratio=1f;

	private float SoundVolume;
	private CamFollow cf;

	private Vector3 NoYVelocity;

	private float TurnDamping;


	public float protecttime=0.1f;
		public Transform RotateBall;
		public Transform MainCam;
		public Transform RespawnPlace;

	public float DeadHeight;
	private float Radius=0;
	private float rotatespeed;
	private float speed;

	private int SWidth,SHeight;
	private float xPercentage,yPercentage;

	private float simulatespeed;
	public float SlideLengthRatio;
	public float Friction;

	private bool Moved;

	private bool OnPC;

	public bool InModeChangeProtect=false;
	public bool OnMovingPlain=false;
	public bool OnSlope=false;

	private float LastOPTime;

	private	float SoundForbidTime=0.1f;
	private	float LastSoundForbidTime;
	public bool InSoundForbid;
	public bool LowSpeedMode=false;
	/// <summary>
	/// Every moving platform entered and not yet left. It is kept so the current platform can fall
	/// back to another one when it is left.
	/// </summary>
	private List<Plain> EnteredPlains;

	Vector3 TerminalPos=Vector3.zero;
	float timer;
	float delta;
	float MoveToPassTime;
		void Start () {
		SoundVolume=0f;
		EnteredPlains=new List<Plain>();
		EnteredPlains.Clear();
				rig=rigidbody;
				tr=this.transform;
		InitialEular=tr.eulerAngles;
		InitialConstraints=rig.constraints;
		MoveToPassTime=4f;
		RatioOnPc=200f;
		RatioOnAndroid=.3f;
		if(Application.platform!=RuntimePlatform.Android){
			OnPC=true;

		}
		// These assignments replace any inspector values for DeadHeight, ForceAdded and maxspeed.
		DeadHeight=-6;
		TurnDamping=8f;		
		cf=MainCam.GetComponent<CamFollow>();
		SWidth=Screen.width;
		SHeight=Screen.height;
				Xratio=0.75f;
				Yratio=1.00f;
		ControlBallance();
				InModeChangeProtect=true;
				Moved=false;
		LowSpeedMode=false;
		OnSlope=false;
		ForceAdded=24;
		maxspeed=9f;
		// Levels run by MarchForwardGameManager get a higher cap of 12.
		if(MarchForwardGameManager.instance!=null){
			maxspeed=12f;
				}
		speed=0f;
		rotatespeed=0f;
		Radius=tr.GetComponent<SphereCollider>().radius;

		simulatespeed=0f;
		TerminalPos=Vector3.zero;
		// The fixed step is read once here, and every per-step amount below uses it, including the
		// MoveTo lerp.
		delta=Time.fixedDeltaTime;
		}

		void FixedUpdate(){
		if(tr.position.y<DeadHeight){
			if(LevelGameManager.instance!=null){
				LevelGameManager.instance.BallDeathIncrement();
			}
			Respawn();
		}
		// Refreshes the cached horizontal velocity that VelocityControl and MoveWithFinger read.
		GetNOYVelocity();
		speed=rig.velocity.magnitude;
		// Mode-change protect lasts protecttime after the last touch, collision or trigger. While
		// it holds, SpeedSimulate cannot enter low speed mode.
		if(InModeChangeProtect==true&&Time.time>LastOPTime+protecttime){
			InModeChangeProtect=false;
		}
	if(InSoundForbid==true&&Time.time>LastSoundForbidTime+SoundForbidTime){
			InSoundForbid=false;
		}
				if(OnMovingPlain==true){
			// On a platform, speed is taken relative to P, so a ball riding still reads as zero.
			// Values below 0.1 are snapped to 0.
			speed=Vector3.Magnitude(rig.velocity-P.GetSpeedVec());
			if(speed<0.1f){
				speed=0;
			}
				}
		if(speed<0.4f&&OnMovingPlain==false){
			SpeedSimulate();
		}

		if(FloatEqual (speed,0)||GD.OnGround==false){
			AudioController.instance.stop(AudioType.Rolling);

		}else{
			if(!AudioController.instance.IsAudioPlaying(AudioType.Rolling)){
				AudioController.instance.play(AudioType.Rolling);
			}
			SoundVolume=Mathf.Clamp01(speed*0.2f);
			AudioController.instance.ChangeVolume(AudioType.Rolling,SoundVolume);
		}
				VelocityControl();



				// Converts linear speed to spin in degrees per second. Speed 2 with radius 0.5
				// gives 4 rad/s, about 229 degrees per second, or about 4.6 degrees per 0.02 s
				// step.
				rotatespeed=(speed/Radius)*57.29578f;

		RotateAccordingToSpeed();
				TurnToVelocityDirection();


		}
		public void EnterPlain(Plain PL){
				OnMovingPlain=true;
				P=PL;
		EnteredPlains.Add (PL);
		}
		public void LeavePlain(Plain PL){
		// Removes every occurrence of PL. The decrement after Remove re-checks the index that now
		// holds the next entry.
		for(int i=0;i<EnteredPlains.Count;i++){
				if(PL==EnteredPlains[i]){
						if(PL==P){
								if(EnteredPlains.Count>1){
										// Falls back to the previous entry, or the next one when
										// i is 0.
										P=EnteredPlains[i>0?i-1:i+1];
								}else{
										P=null;
								}
						}
						EnteredPlains.Remove(PL);
						i--;
				}
		}
				if(EnteredPlains.Count<1){
						OnMovingPlain=false;
				}
		}
		public void SetPlain(Plain Pl){
				P=Pl;
		}
		public Plain GetPlain(){
				return P;
		}
		/// <summary>
		/// In low speed mode the physics velocity is zero, so the simulated speed is reported
		/// instead.
		/// </summary>
		public float GetSpeed(){
		if(LowSpeedMode==false){
			return speed;
		}else{
			return simulatespeed;
		}
		}
		public float GetSpeedY(){
				return rig.velocity.y;
		}
		public void Teleport(Transform target){
				EnterSoundForbid();
				tr.position=target.position;
				tr.eulerAngles=target.eulerAngles;
				rig.velocity= Vector3.zero;
				MainCam.GetComponent<CamFollow>().CameraFastReset();
		}
		void RotateAccordingToSpeed(){
				RotateBall.RotateAround(RotateBall.position,RotateBall.right,rotatespeed*delta);
		}
		bool FloatEqual(float a,float b){
				return Mathf.Abs(a-b)<0.01f;
		}

		void VelocityControl(){
				if(NoYVelocity.sqrMagnitude>maxspeed*maxspeed){

				// Rescales only the horizontal part and keeps the vertical part, so falling is not
				// capped. Horizontal (12,0,9) with a cap of 9 becomes (7.2,0,5.4).
				rig.velocity=NoYVelocity.normalized*maxspeed+rig.velocity.y*Vector3.up;



				}
		}
		public void Boost(){

				EnterModeChangeProtect();
				ReturnToNormal();
				// VelocityChange adds 10 units per second along the facing direction, whatever the
				// mass.
				rig.AddForce(transform.forward*10f,ForceMode.VelocityChange);
				if(Moved==false){
						Moved=true;
				BGM.PlayerFirstMoved();
				}
		}
		/// <summary>
		/// The first qualifying call takes over from physics. Later calls decelerate by Friction
		/// per second and clamp at 0; for example, 0.3 with Friction 1 and a 0.02 s step falls to
		/// 0.28.
		/// </summary>
		void SpeedSimulate(){

		if(LowSpeedMode==false&&InModeChangeProtect==false&&OnSlope==false){
				simulatespeed=speed;
				rig.velocity=Vector3.zero;
				LowSpeedMode=true;
				transform.position+=tr.forward*simulatespeed*delta;
				speed=simulatespeed;
		}else if(LowSpeedMode==true){
				rig.velocity=Vector3.zero;

				simulatespeed-=Friction*delta;

				if(simulatespeed<0){
						simulatespeed=0;
				}
				transform.position+=tr.forward*simulatespeed*delta;
				speed=simulatespeed;
		
		}
			}

		void TurnToVelocityDirection(){
			Vector3 v=rig.velocity;
				if(OnMovingPlain==true){
					v=rig.velocity-P.GetSpeedVec();
				}
				v.y=0;
			// Skips near-zero horizontal velocity, where LookRotation has no direction. In low
			// speed mode velocity is zero, so the facing holds.
			if(v.sqrMagnitude>0.001f){
				Quaternion rotation = Quaternion.LookRotation(v, Vector3.up);
					// Each step covers delta*TurnDamping of the remaining turn, 0.16 with a 0.02 s
					// step.
					tr.rotation = Quaternion.Slerp(tr.rotation, rotation,delta*TurnDamping);
			}

		}
		public void MoveWithFinger(Vector2 FingerSlide,float deltaTime){
			if(BGM.GameState==BaseGameManager.GameState_Pause){
				return;
			}
				
				// The slide is taken as a fraction of screen size. Slides above 20% of the width
				// or 15% of the height in one call are ignored.
				xPercentage=FingerSlide.x/SWidth;
				yPercentage=FingerSlide.y/SHeight;
				if(Mathf.Abs(xPercentage)>0.2f||Mathf.Abs(yPercentage)>0.15f){
					//in case of error
						return;}
					Vector2 slideDir=FingerSlide;
				// On PC the fraction is scaled by 200. On Android it is divided by deltaTime to
				// get a rate and then scaled by 0.3. A 50 pixel slide on a 1000 pixel wide screen
				// gives 0.05, which becomes 10 on PC.
				if(OnPC==true){
						xPercentage*=RatioOnPc;
						yPercentage*=RatioOnPc;
				}else{
						xPercentage=(xPercentage/deltaTime)*RatioOnAndroid;
						yPercentage=(yPercentage/deltaTime)*RatioOnAndroid;
				}

				EnterModeChangeProtect();

				ReturnToNormal();

				if(Moved==false){
						Moved=true;
						BGM.PlayerFirstMoved();
				}

		// Camera axes are flattened to the ground plane, so a slide pushes relative to the view
		// rather than the ball's own facing.
		Vector3 Stick=MainCam.right;
		Vector3 Front=MainCam.forward;
				Stick.y=0;
				Front.y=0;
				Stick.Normalize();
				Front.Normalize();
		Vector3 Dir=Vector3.zero;
				slideDir.Normalize();
				Dir=Stick*slideDir.x+Front*slideDir.y;
				Dir.Normalize();

				// Dir only selects the branch. The forces below use the scaled fractions along the
				// camera axes.
				float angle=Vector3.Angle(Dir,tr.forward);
				// Pushing more than 60 degrees away from the facing first brakes along the facing,
				// harder above 1.5 horizontal speed. It then applies 80% force, except on slopes.
				if(angle>60){
					if(NoYVelocity.sqrMagnitude>1.5f*1.5f){
						rig.AddForce(-tr.forward*delta*4f,ForceMode.VelocityChange);
					}else if(NoYVelocity.sqrMagnitude>0.5f*0.5f){
						rig.AddForce(-tr.forward*delta*2f,ForceMode.VelocityChange);
						}
					if(OnSlope==true){
						rig.AddForce(xPercentage*Stick*ForceAdded*Xratio*BallanceRatio,ForceMode.Acceleration);
						rig.AddForce(yPercentage*Front*ForceAdded*Yratio*BallanceRatio,ForceMode.Acceleration);




					}else{
						rig.AddForce(xPercentage*Stick*ForceAdded*Xratio*BallanceRatio*0.8f,ForceMode.Acceleration);
						rig.AddForce(yPercentage*Front*ForceAdded*Yratio*BallanceRatio*0.8f,ForceMode.Acceleration);

					}
				}else{
					Dir=tr.forward;
						rig.AddForce(xPercentage*Stick*ForceAdded*Xratio*BallanceRatio,ForceMode.Acceleration);
						rig.AddForce(yPercentage*Front*ForceAdded*Yratio*BallanceRatio,ForceMode.Acceleration);
				}
		}

		void ControlBallance(){
				BallanceRatio=1f;
				// Devices not flagged good get 30% more slide force.
				if(GlobalData.isGoodDevice==false){
						BallanceRatio=1.3f;
				}
		}
	public void Respawn(){

		EnterSoundForbid();
		// Outside the running state only sound is muted, and the ball is not moved.
		if(BGM.GameState==BaseGameManager.GameState_Running){
			Teleport(RespawnPlace);
			Moved=false;
			BGM.PlayerDied();
		}
	}
	public Vector3 GetNOYVelocity(){
		NoYVelocity=rig.velocity;
				NoYVelocity.y=0;
				return NoYVelocity;
		}
	public float GetNOYSpeed(){
		Vector3 Temp=rig.velocity;
		Temp.y=0f;
		return Temp.magnitude;
	}
	void OnCollisionEnter(Collision co){
		EnterModeChangeProtect();
		ReturnToNormal();
	}

		void OnTriggerEnter(Collider other){
				EnterSoundForbid();
				EnterModeChangeProtect();

				ReturnToNormal();
				}

		/// <summary>
		/// Hands low speed mode back to physics as a velocity along the facing at the simulated
		/// speed.
		/// </summary>
		public void ReturnToNormal(){
		if(LowSpeedMode==true){
				LowSpeedMode=false;
				rig.velocity=transform.forward*simulatespeed;
				simulatespeed=0f;
		}
		}
		public void EnterSoundForbid(){
		InSoundForbid=true;
		LastSoundForbidTime=Time.time;
		}
		public void EnterModeChangeProtect(){
		InModeChangeProtect=true;
		LastOPTime=Time.time;
		}
		public void MoveToTerminal(Vector3 Pos){
		EnterSoundForbid();
		// FreezeAll keeps the simulation from moving the ball while MoveTo places it.
		rig.constraints=RigidbodyConstraints.FreezeAll;
				TerminalPos=Pos;
				rig.velocity=Vector3.zero;
				// Started by name so Restart can stop it by the same name.
				StartCoroutine("MoveTo");
		}
		IEnumerator MoveTo(){
				timer=MoveToPassTime;
				while(timer>0f){

						Vector3 nowPos=tr.position;
						// Closes delta*9 of the remaining gap each frame, 0.18 with a 0.02 s step,
						// for MoveToPassTime seconds.
						nowPos=Vector3.Lerp(nowPos,TerminalPos,delta*9.0f);
						rig.MovePosition(nowPos);
						yield return 0;

						timer-=Time.deltaTime;
				}

		}
		public void EnterSlope(){
				OnSlope=true;
				cf.SetHeightChange(true);


		}
		public void LeaveSlope(){
				OnSlope=false;
				cf.SetHeightChange(false);	
		}


	Vector3 InitialEular;
	RigidbodyConstraints InitialConstraints;
	public void Restart(){
		EnterSoundForbid();
		StopCoroutine("MoveTo");
		// Rotation is reset only when no LevelGameManager exists.
		if(LevelGameManager.instance==null){
			transform.eulerAngles=InitialEular;
		}
		rig.velocity=Vector3.zero;
		// Restores the constraints captured in Start, which undoes the FreezeAll from
		// MoveToTerminal.
		rig.constraints=InitialConstraints;
		Moved=false;
	}

}
