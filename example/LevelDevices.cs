using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Level mechanisms of the example's level 3: lanes A..E beside the runway (x 10, 20, 30, 40, 50), each a floor tagged
	/// Ground along +Z with a Start mark at z 0; devices under ActiveObjects, what a reset must not touch under the level root.
	/// The ways on: teleporter pads along the runway's edges to the lanes' starts, right z -3..5 to A, left z -3..5 to B,
	/// right z 5..13 to C, left z 5..13 to D, right z 13..19 to E; the runway's middle stays a straight run to the finish.</summary>
	static void BuildDevices(Transform level, Transform act)
	{
		Func<float, float, float, Vector3> v = (x, y, z) => new Vector3(x, y, z);
		Func<string, Transform, Vector3, GameObject> at = At;
		Func<string, Transform, Vector3, Vector3, bool, GameObject> box = Box;
		Material off = new Material("Off"), on = new Material("On");
		Func<GameObject, GameObject> shown = g => { g.AddComponent<MeshRenderer>().sharedMaterial = off; return g; };
		Func<string, float, float, GameObject> pad = (name, x, z) => box(name, act, v(x, 0.5f, z), v(3, 1, 0.5f), true);
		Func<GameObject, RigidbodyConstraints, Rigidbody> body = (g, frozen) => { Rigidbody r = g.AddComponent<Rigidbody>(); r.useGravity = false; r.constraints = frozen; return r; };
		Func<string, float, float, float, Transform> lane = (name, x, z0, z1) =>
		{
			GameObject f = box(name, level, v(x, -0.5f, (z0 + z1) / 2), v(3, 1, z1 - z0), false);
			f.tag = "Ground";
			at("Start", f.transform, v(x, 0.5f, 0));
			return f.transform;
		};
		Func<Type, string, float, float, GameObject[], DisposableSwitch> button = (type, name, x, z, targets) =>
		{
			DisposableSwitch s = (DisposableSwitch)pad(name, x, z).AddComponent(type);
			s.Type = SwitchTriggerType.Player; s.Targets = targets;
			s.ButtonEntity = shown(at("Button", s.transform, v(x + 1.8f, 0.1f, z)));
			s.MoveSpeed = v(0, -0.5f, 0); s.MoveTime = 0.2f; s.AfterTriggerMaterial = on;
			return s;
		};
		Func<string, Transform, Vector3, Door> door = (name, parent, pos) => { Door d = shown(box(name, parent, pos, v(3, 2, 0.2f), false)).AddComponent<Door>(); d.MoveSpeed = v(0, 6, 0); d.MaxMoveDistance = 2; return d; };
		level.Find("Floor").tag = "Ground";
		at("GravityControl", level, Vector3.zero).AddComponent<GravityControl>().NewGravity = v(0, -12, 0);
		at("LowDetail", Make("Decor", level).transform, v(-3, 0, 5)).AddComponent<LowDisable>();

		// A: two switches feed a relay (two needed) that opens a door then an exit door; a module switch (a ramp on), a road alert, a lever, a dynamo.
		lane("LaneA", 10, -3, 21);
		MultiController relay = Make("Relay", act).AddComponent<MultiController>();
		relay.BeforeAvailableSwitchNumber = 2;
		relay.DelayedTime = new[] { 0.5f, 0.5f };
		ExitDoor exit = shown(box("ExitDoor", act, v(14, 1, 9), v(3, 2, 0.2f), false)).AddComponent<ExitDoor>();
		exit.MoveSpeed = v(0, 6, 0); exit.MaxMoveDistance = 2;
		relay.Targets = new[] { door("RelayDoor", act, v(14, 1, 6)).gameObject, exit.gameObject };
		button(typeof(DisposableSwitch), "Switch", 10, 2, new[] { relay.gameObject });
		DisposableSwitch stay = button(typeof(StayOnSwitch), "StayOnSwitch", 10, 4, new[] { relay.gameObject });
		stay.Type = SwitchTriggerType.ALL; stay.NeedReset = false;
		ModuleSwitch ms = pad("ModuleSwitch", 10, 6).AddComponent<ModuleSwitch>();
		ms.Modules = new[] { box("Ramp", level, v(13, 0, 12), v(3, 0.2f, 3), false) };
		ms.Modules[0].SetActive(false); ms.ModuleON = true;
		ms.Button = shown(at("Light", ms.transform, v(12, 0.5f, 6)));
		ms.LitMat = on; ms.UnLitMat = off;
		GameObject piece = at("Piece", at("PuzzleRoad", act, v(14, 0, 8)).transform, v(14, 0, 8));
		piece.AddComponent<Animation>().clip = new AnimationClip { name = "Puzzle_Down" };
		piece.animation["Puzzle_Down"].speed = 0;
		pad("PuzzleRoadAlert", 10, 8).AddComponent<PuzzleRoadAlert>().anims = new[] { piece };
		GameObject lever = shown(box("Lever", act, v(13, 0.5f, 14), v(0.2f, 1, 0.2f), false));
		body(lever, RigidbodyConstraints.FreezePosition);
		lever.AddComponent<GeneralReset>();
		RotableSwitch rs = lever.AddComponent<RotableSwitch>();
		rs.ButtonEntity = lever.transform; rs.TriggerAngle = 20; rs.AfterTriggerMat = on;
		RotateDoor rd = Make("RotateDoor", act).AddComponent<RotateDoor>();
		rd.DoorShaft = at("Shaft", rd.transform, v(14, 0.5f, 16)).transform; rd.TargetSwitch = lever; rd.RotateSpeed = v(0, 90, 0);
		GameObject dynamo = at("Dynamo", act, v(13, 0.5f, 18));
		body(dynamo, RigidbodyConstraints.FreezePosition);
		dynamo.AddComponent<GeneralReset>();
		Alternator alt = dynamo.AddComponent<Alternator>();
		alt.WorkAngularSpeed = 5; alt.Target = door("DynamoDoor", act, v(15, 1, 18)).gameObject;

		// B: a bridge lowered by a trigger and stopped by its board, an exit trigger opening a gate, a swing bridge; a gap at z 10..14.
		lane("LaneB", 20, -3, 10);
		lane("LaneB2", 20, 14, 21);
		Bridge bridge = Make("Bridge", act).AddComponent<Bridge>();
		bridge.Axis = at("Axis", bridge.transform, v(20, 0, 10)).transform;
		GameObject board = box("Board", bridge.Axis, v(20, -0.1f, 12), v(3, 0.2f, 4), false);
		board.AddComponent<Rigidbody>().isKinematic = true;
		bridge.Axis.eulerAngles = v(270, 0, 0);
		bridge.RotateAxis = Vector3.right; bridge.Speed = 2;
		pad("BridgeTrigger", 20, 2).AddComponent<BridgeCollisionTrigger>().TargetBridge = bridge;
		box("BridgeStop", act, v(20, -0.1f, 13.8f), v(3, 0.1f, 0.3f), true).AddComponent<BridgeStopTrigger>().TargetBridge = bridge;
		pad("ExitTrigger", 20, 4).AddComponent<ExitTrigger>().TargetDoor = door("Gate", act, v(20, 1, 7));
		PutDownBridge swing = pad("PutDownTrigger", 20, 16).AddComponent<PutDownBridge>();
		swing.Axis = at("SwingAxis", act, v(23, 0, 18)).transform;
		swing.Axis.localEulerAngles = v(0, 60, 0); swing.Speed = 60;

		// C: a trigger drops a floor later, two time floors (the second kept outside ActiveObjects), a lift at lane height a switch sends up.
		lane("LaneC", 30, -3, 8);
		GameObject drop = box("DropFloor", act, v(30, -0.5f, 10), v(3, 1, 4), false);
		body(drop, RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation);
		DropableFloor df = drop.AddComponent<DropableFloor>();
		df.BeforeDropTime = 2; df.LifeTime = 3;
		pad("DropTrigger", 30, 2).AddComponent<DropableFloorTrigger>().Target = new[] { drop.transform };
		GameObject hidden = Make("Hidden", level);
		for (int i = 0; i < 2; i++)
		{
			GameObject timed = box("TimedFloor" + i, i == 0 ? act : hidden.transform, v(30, -0.5f, 13 + 2 * i), v(3, 1, 2), false);
			timed.AddComponent<FloorWithTime>().LifeTime = 1;
			pad("TimedTrigger" + i, 30, 12.5f + 2 * i).AddComponent<FloorWithTimeTrigger>().Target = timed.transform;
		}
		Make("NonActiveReset", act).AddComponent<NonActiveInGameReset>().NonActiveObjects = hidden;
		GameObject lift = box("ElevatorFloor", act, v(30, -0.1f, 17.5f), v(3, 0.2f, 3), false);
		body(lift, RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation);
		lift.AddComponent<GeneralReset>();
		lift.AddComponent<Elevator>().velocity = 1;
		ElevatorMonitor mon = lift.AddComponent<ElevatorMonitor>();
		mon.Power = shown(at("Power", lift.transform, v(31, 0, 17.5f))).transform;
		mon.Up = shown(at("Up", lift.transform, v(31, 0.2f, 17.5f))).transform;
		mon.Down = shown(at("Down", lift.transform, v(31, -0.2f, 17.5f))).transform;
		mon.Red = off; mon.Green = on;
		box("ElevatorStop", act, v(30, -0.3f, 17.5f), v(1, 0.2f, 1), true).AddComponent<ElevatorSpeedReset>();
		box("Stopper", level, v(30, 2, 19.2f), v(3, 6, 0.4f), false);
		button(typeof(DisposableSwitch), "LiftSwitch", 30, 18, new[] { lift });

		// D: a pad teleports the ball on, a surface pad turns the field and sends it back to the start; an enemy rolls into its own pad.
		Transform laneD = lane("LaneD", 40, -3, 21);
		pad("Teleporter", 40, 3).AddComponent<Teleporter>().TeleDes = at("TeleDest", level, v(40, 0.5f, 12)).transform;
		SurfaceTeleporter st = pad("SurfaceTeleporter", 40, 16).AddComponent<SurfaceTeleporter>();
		st.TeleDes = laneD.Find("Start");
		st.GameField = at("Surface", act, v(40, 0, 9)).transform;
		st.GameField.gameObject.AddComponent<GeneralReset>();
		st.SurfaceAngle = v(0, 0, 90);
		st.ShortBlack = Make("ShortBlack", level);
		st.ShortBlack.SetActive(false);
		lane("Track", 45, -3, 21);
		GameObject enemy = at("Enemy", act, v(45, 0.5f, 0));
		enemy.tag = "Enemy";
		enemy.AddComponent<SphereCollider>();
		enemy.AddComponent<Rigidbody>().velocity = v(0, 0, 2);
		pad("EnemyPad", 45, 3).AddComponent<Teleporter>().TeleDes = at("EnemyDest", level, v(45, 0.5f, 12)).transform;

		// E: an extra ball, a checkpoint, two overlapping slopes, a finish that works only once a switch further on is hit; a flag.
		lane("LaneE", 50, -3, 21);
		GameObject extra = at("ExtraBall", act, v(50, 0.5f, 1.5f));
		extra.AddComponent<SphereCollider>().isTrigger = true;
		extra.AddComponent<AddBall>();
		RespawnPlace cp = pad("LaneCheckPoint", 50, 3).AddComponent<RespawnPlace>();
		cp.RespawnTrans = at("RespawnTrans", cp.transform, v(50, 0.5f, 3)).transform;
		for (int i = 1; i <= 2; i++) box("Slope" + i, act, v(50, 0.5f, 5 + i), v(3, 1, 2), true).tag = "Slope";
		FinishPoint fp = box("LockedFinish", act, v(50, 0.5f, 10), v(3, 1, 1), true).AddComponent<FinishPoint>();
		fp.FPt = at("FPt", fp.transform, v(50, 0.5f, 10.5f)).transform;
		button(typeof(DisposableSwitch), "FinishSwitch", 50, 12, new[] { fp.gameObject });
		at("Flag", act, v(52, 1, 0)).AddComponent<InteractiveCloth>().gameObject.AddComponent<FlagControl>();

		// The ways on (see above): a teleporter pad on each side of the runway per 8 m.
		string[] ways = { "LaneA", "LaneB", "LaneC", "LaneD", "LaneE" };
		for (int i = 0; i < ways.Length; i++)
			box("To" + ways[i], act, v(i % 2 == 0 ? 1.25f : -1.25f, 0.5f, i < 4 ? 1 + 8 * (i / 2) : 16), v(0.5f, 1, i < 4 ? 8 : 6), true).AddComponent<Teleporter>().TeleDes = level.Find(ways[i] + "/Start");
	}

	/// <summary>The ball's level-3 parts: a ground probe (AvoidJump, slope detection) at its bottom and a knock-sound judge.</summary>
	static void WireDevices(Transform player)
	{
		if (GlobalData.NextLoadedLevel != 3) return;
		BallMove bm = player.GetComponent<BallMove>();
		GameObject probe = Make("Probe", player);
		probe.transform.localPosition = new Vector3(0, -0.47f, 0);
		SphereCollider c = probe.AddComponent<SphereCollider>();
		c.isTrigger = true; c.radius = 0.1f;
		AvoidJump aj = probe.AddComponent<AvoidJump>();
		aj.rig = player.GetComponent<Rigidbody>(); aj.gd = bm.GD;
		probe.AddComponent<EnvironmentDetection>().bm = bm;
		player.gameObject.AddComponent<SoundJudge>().Player = aj.rig;
	}
}
