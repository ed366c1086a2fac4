using System;
using UnityEngine;
using Xunit;

/// <summary>The switches, doors, bridges, floors, lifts, teleporters, pick-ups and resets of the example's level 3
/// (lanes A..E beside the runway), met by the ball in a running level; each reset on a respawn and on a restart.</summary>
public class LevelDevicesTests
{
	const string Lv = "GameScenes/Level3/", Act = Lv + "ActiveObjects/";
	static Transform T(string name) { return Harness.Find(Act + name).transform; }
	static TC C<TC>(string name) where TC : Component { return T(name).GetComponent<TC>(); }
	static bool On(string name) { return Harness.Active(Act + name); }
	static string Mat(string name) { return T(name).GetComponent<Renderer>().sharedMaterial.name; }
	static Transform Ball { get { return GameObject.FindGameObjectWithTag("Player").transform; } }
	static BallMove Bm { get { return Ball.GetComponent<BallMove>(); } }
	static string Lives { get { return Harness.Text("UIRoot/InGameMenu/LifeNumber"); } }
	static void Key(KeyCode key, float seconds) { Harness.Hold(key, seconds); }
	static void Near(Vector3 want, Vector3 got, float tolerance = 0.05f) { Assert.True((want - got).magnitude <= tolerance, "want " + want + " got " + got); }

	/// <summary>The ball set at rest at a lane's start, facing along it (the game's own teleport, which also snaps the camera).</summary>
	static void Put(string lane) { Bm.Teleport(Harness.Find(Lv + lane + "/Start").transform); Engine.Frame(); }
	/// <summary>Waits for the fall off a lane and the respawn (the ResetManager sends InGameReset) at the given point.</summary>
	static void Respawned(float x = 0, float z = 0) { Harness.Until(() => Mathf.Abs(Ball.position.x - x) < 0.1f && Mathf.Abs(Ball.position.z - z) < 0.1f && Ball.position.y > 0); }

	[Fact]
	public void SwitchesFeedTheRelayAndTheLeverAndDynamoDriveTheirDoors()
	{
		Harness.PlayLevel(3);
		Assert.False(Harness.Active(Lv + "Ramp"));
		Vector3 button = T("Switch/Button").position, door = T("RelayDoor").position, exit = T("ExitDoor").position, dynamoDoor = T("DynamoDoor").position;
		AudioSource chime = Harness.Find("AudioController/CheckPoint").GetComponent<AudioSource>();
		// The lever stands upright: not tipped, the rotating door does not turn.
		Harness.Wait(0.3f);
		Assert.False(C<RotableSwitch>("Lever").Triggered);
		Assert.Equal(Vector3.zero, T("RotateDoor/Shaft").eulerAngles);

		// From the runway's start a push right takes the pad there to lane A; along it the first switch sinks and lights;
		// the relay waits for the second, then opens its doors 0.5 s apart (the exit door chimes).
		Key(KeyCode.D, 0.3f);
		Harness.Until(() => Ball.position.x == 10, 1);
		Key(KeyCode.W, 1);
		Near(button + new Vector3(0, -0.1f, 0), T("Switch/Button").position, 0.02f);
		Assert.Equal("On", Mat("Switch/Button"));
		Assert.Equal(door, T("RelayDoor").position);
		Harness.Wait(0.6f);
		Assert.True(T("RelayDoor").position.y > door.y + 0.3f);
		Assert.Equal(exit, T("ExitDoor").position);
		int chimes = chime.PlayCount;
		Harness.Wait(1);
		Near(door + Vector3.up * 2, T("RelayDoor").position, 0.13f);
		Near(exit + Vector3.up * 2, T("ExitDoor").position, 0.13f);
		Assert.Equal(chimes + 1, chime.PlayCount);
		// The module switch put the ramp up and lit; the road alert let the piece drop.
		Assert.True(Harness.Active(Lv + "Ramp"));
		Assert.Equal("On", Mat("ModuleSwitch/Light"));
		Assert.Equal(1, T("PuzzleRoad/Piece").GetComponent<Animation>()["Puzzle_Down"].speed);
		// Tipping the lever past 20 degrees fires it once (collider off, lit) and the door turns; a dynamo opens its door only spun fast.
		C<Rigidbody>("Lever").angularVelocity = new Vector3(2, 0, 0);
		T("Dynamo").GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 3, 0);
		Harness.Wait(0.3f);
		Assert.True(C<RotableSwitch>("Lever").Triggered);
		Assert.False(C<BoxCollider>("Lever").enabled);
		Assert.Equal("On", Mat("Lever"));
		Assert.True(T("RotateDoor/Shaft").eulerAngles.y > 5);
		Assert.Equal(dynamoDoor, T("DynamoDoor").position);
		T("Dynamo").GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 10, 0);
		Harness.Wait(0.5f);
		Near(dynamoDoor + Vector3.up * 2, T("DynamoDoor").position, 0.13f);

		// Off the lane's end: the respawn puts switches, lights, relay door, lever and dynamo back; the exit door, the ramp and the once-only switch stay.
		Respawned();
		Assert.Equal(button, T("Switch/Button").position);
		Assert.Equal("Off", Mat("Switch/Button"));
		Assert.Equal("On", Mat("StayOnSwitch/Button"));
		Assert.Equal(door, T("RelayDoor").position);
		Assert.Equal(dynamoDoor, T("DynamoDoor").position);
		Near(exit + Vector3.up * 2, T("ExitDoor").position, 0.13f);
		Assert.True(Harness.Active(Lv + "Ramp"));
		Assert.Equal("Off", Mat("ModuleSwitch/Light"));
		Assert.False(C<RotableSwitch>("Lever").Triggered);
		Assert.True(C<BoxCollider>("Lever").enabled);
		Assert.Equal(Vector3.zero, T("Lever").eulerAngles);
		Assert.Equal(Vector3.zero, T("RotateDoor/Shaft").eulerAngles);
		Harness.Wait(0.5f);
		Assert.False(C<RotableSwitch>("Lever").Triggered);
		// Run again: one switch only, so the relay stays shut.
		Put("LaneA");
		Key(KeyCode.W, 1);
		Harness.Wait(1.5f);
		Assert.Equal("On", Mat("Switch/Button"));
		Assert.Equal(door, T("RelayDoor").position);

		// A restart clears the once-only switch too: the next run opens the relay door again; the spun dynamo stops, its door shuts.
		T("Dynamo").GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 10, 0);
		Harness.Wait(0.5f);
		Harness.RestartLevel();
		Assert.Equal(Vector3.zero, T("Dynamo").GetComponent<Rigidbody>().angularVelocity);
		Assert.Equal(dynamoDoor, T("DynamoDoor").position);
		Assert.Equal("Off", Mat("StayOnSwitch/Button"));
		Assert.Equal("5", Lives);
		Put("LaneA");
		Key(KeyCode.W, 1);
		Harness.Wait(1.5f);
		Near(door + Vector3.up * 2, T("RelayDoor").position, 0.13f);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void TheBallLowersTheBridgeOpensTheGateAndSwingsTheBridgeDown()
	{
		Harness.PlayLevel(3);
		Vector3 gate = T("Gate").position;
		// The bridge trigger lowers the board until it reaches its stop; the exit trigger lifts the gate; the ball crosses both.
		Put("LaneB");
		Key(KeyCode.W, 1);
		Harness.Until(() => Ball.position.z > 15);
		Near(gate + Vector3.up * 2, T("Gate").position, 0.13f);
		float angle = T("Bridge/Axis").eulerAngles.x;
		Assert.True(angle < 3 || angle > 357, "board at " + angle);
		Harness.Wait(0.2f);
		Assert.Equal(angle, T("Bridge/Axis").eulerAngles.x);
		// Past the swing trigger the swing bridge turns down from 60 degrees to 0.
		Harness.Wait(1.1f);
		angle = T("SwingAxis").localEulerAngles.y;
		Assert.True(angle < 0.2f || angle > 359, "swing at " + angle);

		// The respawn raises the bridge and the swing again and shuts the gate; the trigger works again on the next run.
		Respawned();
		Assert.Equal(gate, T("Gate").position);
		Assert.InRange(T("Bridge/Axis").eulerAngles.x, 269.9f, 270.1f);
		Assert.Equal(60, T("SwingAxis").localEulerAngles.y, 2);
		Put("LaneB");
		Key(KeyCode.W, 1);
		Harness.Until(() => Ball.position.z > 12.5f);
		Assert.NotEqual(gate, T("Gate").position);
		// A restart puts gate and bridge back as well.
		Harness.RestartLevel();
		Assert.Equal(gate, T("Gate").position);
		Assert.InRange(T("Bridge/Axis").eulerAngles.x, 269.9f, 270.1f);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void FloorsDropAndVanishOnTimeAndTheLiftCarriesTheBall()
	{
		Harness.PlayLevel(3);
		Rigidbody lift = C<Rigidbody>("ElevatorFloor"), drop = C<Rigidbody>("DropFloor");
		AudioSource knock = Harness.Find("AudioController/Knock").GetComponent<AudioSource>();
		// The lift rests flush with the lane.
		Harness.Wait(2.5f);
		Assert.Equal(Vector3.zero, lift.velocity);
		Assert.Equal(-0.1f, lift.transform.position.y, 3);
		// On the ground the ball's probe locks its height (AvoidJump).
		Put("LaneC");
		Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, Ball.GetComponent<Rigidbody>().constraints);

		// The drop trigger frees its floor 2 s later (the ball is over it by then) and drops it out 1 s after.
		Key(KeyCode.W, 1);
		Harness.Until(() => Ball.position.z > 12.6f);
		Assert.Equal(new Vector3(30, -0.5f, 10), drop.transform.position);
		Harness.Wait(0.5f);
		Assert.True(drop.transform.position.y < -0.5f && drop.useGravity && drop.constraints == RigidbodyConstraints.None);
		// The lift switch sends the lift up with the ball on it, stopped by the wall (a knock); its probe freed the height.
		int knocks = knock.PlayCount;
		Harness.Until(() => lift.velocity.y > 0);
		Harness.Wait(1.5f);
		Assert.True(Ball.position.y > 1.2f, "ball at " + Ball.position);
		Assert.True(knock.PlayCount > knocks);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, Ball.GetComponent<Rigidbody>().constraints);
		Assert.False(On("DropFloor"));
		Assert.False(On("TimedFloor0"));
		Assert.False(Harness.Active(Lv + "Hidden/TimedFloor1"));
		// Its monitor lights (nothing in the game calls them): green for power, red otherwise.
		ElevatorMonitor monitor = C<ElevatorMonitor>("ElevatorFloor");
		monitor.SetPowerMaterial(ElevatorMonitor.Material_Green);
		monitor.SetDownMaterial(ElevatorMonitor.Material_Red);
		Assert.Equal("On", Mat("ElevatorFloor/Power"));
		Assert.Equal("Off", Mat("ElevatorFloor/Down"));

		// Rolling back off the lift: the respawn brings all floors back (the hidden one through NonActiveInGameReset) and the lift to the lane.
		Key(KeyCode.S, 1);
		Respawned();
		Harness.Wait(1);
		Assert.Equal(new Vector3(30, -0.5f, 10), drop.transform.position);
		Assert.True(!drop.useGravity && drop.constraints == (RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation));
		Assert.True(On("DropFloor") && On("TimedFloor0") && Harness.Active(Lv + "Hidden/TimedFloor1"));
		Assert.Equal(-0.1f, lift.transform.position.y, 3);
		// A restart after the floors were hit (and the drop floor fell) puts it back; the first timed floor no longer times out.
		Put("LaneC");
		Key(KeyCode.W, 1);
		Harness.Until(() => Ball.position.z > 15);
		Harness.RestartLevel();
		Assert.Equal(new Vector3(30, -0.5f, 10), drop.transform.position);
		Harness.Wait(2.5f);
		Assert.Equal(new Vector3(30, -0.5f, 10), drop.transform.position);
		Assert.True(On("DropFloor") && On("TimedFloor0"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PadsTeleportTheBallAndAnEnemyAndTheSurfacePadTurnsTheField()
	{
		Harness.PlayLevel(3);
		// The enemy rolls into its own pad and rests at its destination.
		Harness.Until(() => T("Enemy").position.z > 10);
		Near(new Vector3(45, 0.5f, 12), T("Enemy").position);
		Assert.Equal(0, C<Rigidbody>("Enemy").velocity.z);
		// The pad moves the ball on, stopped, the camera snapped behind it.
		Put("LaneD");
		Key(KeyCode.W, 0.6f);
		Harness.Until(() => Ball.position.z > 10);
		Assert.Equal(new Vector3(40, 0.5f, 12), Ball.position);
		Assert.Equal(Vector3.zero, Ball.GetComponent<Rigidbody>().velocity);
		Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Assert.True(Mathf.Abs(cam.position.x - 40) < 0.01f && cam.position.z < 12);
		// The surface pad turns the field, blacks the screen 0.1 s, then sends the ball back to the lane's start.
		Key(KeyCode.W, 0.8f);
		Harness.Until(() => Harness.Active(Lv + "ShortBlack"));
		Assert.Equal(new Vector3(0, 0, 90), T("Surface").eulerAngles);
		Assert.True(Ball.position.z > 15);
		Harness.Until(() => Ball.position.z < 1);
		Assert.Equal(new Vector3(40, 0.5f, 0), Ball.position);
		Assert.False(Harness.Active(Lv + "ShortBlack"));
		// Off the lane's side: the respawn turns the field back.
		Key(KeyCode.A, 1);
		Respawned();
		Assert.Equal(Vector3.zero, T("Surface").eulerAngles);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PickUpCheckpointSlopesLockedFinishAndTheLevelsOwnSettings()
	{
		Harness.PlayLevel(3);
		// The level's gravity; the low-detail piece gone at once; the flag's cloth off only while time stands.
		Assert.Equal(new Vector3(0, -12, 0), Physics.gravity);
		Assert.False(Harness.Active(Lv + "Decor/LowDetail"));
		InteractiveCloth cloth = C<InteractiveCloth>("Flag");
		Engine.Frame();
		Assert.True(cloth.enabled);
		Harness.Tap("UIRoot/InGameMenu", "Pause");
		Engine.Frame();
		Assert.False(cloth.enabled);
		Harness.Tap("UIRoot/PauseMenu", "Resume");
		Engine.Frame();
		Assert.True(cloth.enabled);

		// An extra ball (+3 after the launch's -1), the checkpoint (hint, its after-effect shown), slope mode while on either of two slopes.
		Put("LaneE");
		Key(KeyCode.W, 0.7f);
		Harness.Until(() => Ball.position.z > 3);
		Assert.Equal("7", Lives);
		Assert.True(Harness.Active("UIRoot/InGameMenu/CheckPointHint"));
		Transform before = T("LaneCheckPoint/ResParticle_Before(Clone)"), after = T("LaneCheckPoint/ResParticle_After(Clone)");
		Assert.True(after.gameObject.activeSelf && !before.gameObject.activeSelf);
		Harness.Until(() => Ball.position.z > 5.5f);
		Assert.True(Bm.OnSlope);
		Harness.Until(() => Ball.position.z > 7.7f);
		Assert.True(Bm.OnSlope);
		Harness.Until(() => Ball.position.z > 8.7f);
		Assert.False(Bm.OnSlope);
		// The locked finish only hints; the switch past it makes it work.
		Harness.Until(() => Ball.position.z > 9.5f);
		Assert.True(Harness.Active("UIRoot/InGameMenu/FinishNAHint"));
		Assert.False(Harness.Active("UIRoot/FinishMenu"));
		Harness.Until(() => C<FinishPoint>("LockedFinish").InWork);

		// Off the end: back at the checkpoint, which stays reached; the extra ball is gone, the finish still works.
		Respawned(50, 3);
		Assert.Equal("7", Lives);
		Assert.Null(Harness.Find(Act + "ExtraBall"));
		Assert.True(after.gameObject.activeSelf && !before.gameObject.activeSelf);
		Assert.True(C<FinishPoint>("LockedFinish").InWork);
		Assert.False(Harness.Active(Lv + "Decor/LowDetail"));
		Key(KeyCode.W, 1);
		Harness.Until(() => Harness.Active("UIRoot/FinishMenu"), 8);

		// A restart locks the finish again and clears the checkpoint; leaving the level gives back the earth's gravity.
		Harness.Tap("UIRoot/FinishMenu", "RestartClicked");
		Assert.False(C<FinishPoint>("LockedFinish").InWork);
		Assert.True(before.gameObject.activeSelf && !after.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 0.5f, 0), Ball.position);
		Harness.Tap("UIRoot/InGameMenu", "Pause");
		Harness.Tap("UIRoot/PauseMenu", "ReturnToMainMenu");
		Harness.Until(() => Application.loadedLevel == 0);
		Assert.Equal(new Vector3(0, -9.81f, 0), Physics.gravity);
		Assert.Empty(Harness.Errors());
	}
}
