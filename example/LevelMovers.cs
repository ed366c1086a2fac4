/*
 * Builds level 6's mechanisms inside the level root it is given, then points the chaser and the
 * two lookers at the player ball once that ball exists. BuildMovers uses local helper delegates to
 * make trigger boxes, spheres, rigidbodies, player switches and animation clips. With them it lays
 * out two floor slabs with teleporter pads that lead onto them from the runway, then the force
 * devices, the moving and turning pieces, the shooters with their pooled ball templates, and the
 * animated pieces. WireMovers has to run after BuildMovers, because it looks the built objects up
 * by name under Level6/ActiveObjects, and it does nothing if that path is not found.
 */
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Level mechanisms of the example's level 6, under its ActiveObjects, all off the runway: forces at x 4..46
	/// (floor x 4..40), movers at x 60..180 and around the start, shooters, meteors and animated pieces at x -8..-52 (floor
	/// there). The ways on are teleporter pads at the runway's edges: right z -1..1 to the moving platform, right z 3..19 to
	/// the forces ground (facing the fan switch and the fan's wind beyond it), left z -3..13 to the shooters' ground
	/// (facing -x along the shooter, its switch and the meteor).</summary>
	static void BuildMovers(Transform level, Transform act)
	{
		Func<string, Transform, Vector3, GameObject> at = At;
		Func<string, Transform, Vector3, Vector3, bool, GameObject> box = Box;
		// Makes a named object with a sphere collider of radius r; the trigger flag chooses
		// between a pass-through zone and a solid collider.
		Func<string, Transform, Vector3, float, bool, GameObject> sphere = (name, parent, pos, r, trigger) =>
		{
			GameObject g = at(name, parent, pos);
			SphereCollider c = g.AddComponent<SphereCollider>();
			c.radius = r; c.isTrigger = trigger;
			return g;
		};
		// Adds a rigidbody with gravity and kinematic set as given and returns it, so a caller can
		// add constraints, as the platform does.
		Func<GameObject, bool, bool, Rigidbody> body = (g, gravity, kinematic) => { Rigidbody r = g.AddComponent<Rigidbody>(); r.useGravity = gravity; r.isKinematic = kinematic; return r; };
		// Each switch here is a unit-cube trigger box under ActiveObjects that fires for the
		// player only and lists the objects it drives in Targets.
		Func<string, Vector3, GameObject[], DisposableSwitch> button = (name, pos, targets) =>
		{
			DisposableSwitch s = box(name, act, pos, Vector3.one, true).AddComponent<DisposableSwitch>();
			s.Type = SwitchTriggerType.Player; s.Targets = targets;
			return s;
		};
		// Gives g an Animation with a fresh clip of the given name and length that holds its last
		// frame (ClampForever). When stopAt is positive, an event at that time calls AnimationStop
		// on g's components; 0 adds no event. For example, the puzzle roads pass length 2 with
		// stopAt 0.5, and the gate passes 0.
		Func<GameObject, string, float, float, bool, Animation> clip = (g, name, length, stopAt, auto) =>
		{
			Animation a = g.AddComponent<Animation>();
			a.playAutomatically = auto;
			a.clip = new AnimationClip { name = name, length = length, wrapMode = WrapMode.ClampForever };
			if (stopAt > 0) a.clip.events = new[] { new AnimationEvent { time = stopAt, functionName = "AnimationStop" } };
			return a;
		};
		// Box takes a centre and a size, so ForceGround spans x 4..40 and z -4..24 with its top at
		// height 0, and ShootGround spans x -52..-8 and z -10..20.
		box("ForceGround", level, new Vector3(22, -0.5f, 10), new Vector3(36, 1, 28), false);
		box("ShootGround", level, new Vector3(-30, -0.5f, 5), new Vector3(44, 1, 30), false);
		// The ways on to the two grounds (see above).
		Func<string, Vector3, float, Transform> way = (name, pos, yaw) => { Transform t = at(name, level, pos).transform; t.eulerAngles = new Vector3(0, yaw, 0); return t; };
		// The pad sits at x 1.25 and is 16 long, so it covers z 3..19. The destination's yaw of
		// 53.13 gives a forward of (0.8, 0, 0.6). Seen from (4.4, -1.2), the fan switch at (6, 0)
		// lies 1.6 along x and 1.2 along z, which is that same direction, and the wind zone at
		// (10, 3) lies on the same line.
		box("ForceTeleporter", act, new Vector3(1.25f, 0.5f, 11), new Vector3(0.5f, 1, 16), true).AddComponent<Teleporter>().TeleDes = way("ForceStart", new Vector3(4.4f, 0.5f, -1.2f), 53.13f);
		// This pad covers z -3..13 on the left edge. Yaw 270 gives a forward of -x, so the ball
		// arrives at x -9 looking along z 0 towards ShooterA at x -10, the shooter switch at -24
		// and the meteor trigger at -40.
		box("ShootTeleporter", act, new Vector3(-1.25f, 0.5f, 5), new Vector3(0.5f, 1, 16), true).AddComponent<Teleporter>().TeleDes = way("ShootStart", new Vector3(-9, 0.5f, 0), 270);

		// Forces: a switch starts the fan and its wind; boost, springs, an attractor, a satellite drawn to a beacon, a caged chaser, a hammer over the void.
		RotateFan fan = at("Fan", act, new Vector3(10, 1.5f, 0)).AddComponent<RotateFan>();
		fan.FanAxis = at("Blades", fan.transform, new Vector3(10, 1.5f, 0)).transform;
		fan.AxisVec = Vector3.forward; fan.MaxRotateSpeed = 5;
		// The wind zone is a child of the fan; the box spans x 9..11 and z 1..5, just in front of
		// the fan, with its wind set along +z.
		AddForceZone wind = box("WindZone", fan.transform, new Vector3(10, 0.5f, 3), new Vector3(2, 1, 4), true).AddComponent<AddForceZone>();
		wind.WindDir = Vector3.forward; wind.WindForce = 20;
		button("FanSwitch", new Vector3(6, 0.5f, 0), new[] { fan.gameObject });
		GameObject boost = box("BoostArea", act, new Vector3(16, 0.5f, 0), Vector3.one, true);
		boost.transform.eulerAngles = new Vector3(0, 90, 0);
		boost.AddComponent<BoostArea>().ForceAdded = 6;
		Spring spring = box("Spring", act, new Vector3(22, 0.5f, 0), Vector3.one, true).AddComponent<Spring>();
		// Dir is a child placed at the spring's own position and matters only for its rotation: an
		// euler x of -45 turns its forward from +z to (0, 0.71, 0.71), that is up and ahead at 45
		// degrees.
		spring.ForceAdded = 8; spring.Dir = at("Dir", spring.transform, spring.transform.position).transform;
		spring.Dir.eulerAngles = new Vector3(-45, 0, 0);
		RSSpring rss = box("RSSpring", act, new Vector3(28, 0.5f, 0), Vector3.one, true).AddComponent<RSSpring>();
		rss.ForceAdded = 6; rss.Dir = at("Dir", rss.transform, rss.transform.position).transform;
		// A rotation of -90 about x turns Dir's forward straight up.
		rss.Dir.eulerAngles = new Vector3(-90, 0, 0);
		sphere("Core", act, new Vector3(34, 0.5f, 0), 2.5f, true).AddComponent<AttractiveCore>().Force = 20;
		sphere("Beacon", act, new Vector3(10, 1, 12), 0.5f, true).tag = "AttractiveCenter";
		GameObject sat = sphere("Satellite", act, new Vector3(10, 1, 16), 0.3f, false);
		body(sat, false, false);
		AttractiveForce af = sat.AddComponent<AttractiveForce>();
		af.ForceAdded = 5;
		// A radius-5 trigger on the satellite, linked back to the satellite's AttractiveForce; the
		// beacon is 4 m away, so it starts inside this sphere.
		sphere("Radius", sat.transform, sat.transform.position, 5, true).AddComponent<ForceRadius>().af = af;
		// Four walls 0.5 thick around (20, 20): walls 0 and 1 run along x at z 17.75 and 22.25,
		// walls 2 and 3 run along z at x 17.75 and 22.25, leaving a 4 by 4 space inside for the
		// chaser.
		for (int i = 0; i < 4; i++)
			box("CageWall" + i, act, new Vector3(20 + (i < 2 ? 0 : i == 2 ? -2.25f : 2.25f), 0.5f, 20 + (i == 0 ? -2.25f : i == 1 ? 2.25f : 0)), i < 2 ? new Vector3(5, 1, 0.5f) : new Vector3(0.5f, 1, 5), false);
		GameObject chaser = sphere("Chaser", act, new Vector3(20, 0.5f, 20), 0.5f, false);
		body(chaser, true, false);
		chaser.AddComponent<ChasePlayer>();
		box("Hammer", act, new Vector3(46, 3, 0), Vector3.one, true).AddComponent<Hammer>().AppearTime = 2;

		// Moving and turning: a platform between two stops, a plate between two returns, a random block, a sector, a ship, a seesaw, a rock hammer, spinners, orbits, lookers.
		PlainManager pm = Make("PlainManager", act).AddComponent<PlainManager>();
		GameObject plat = box("Platform", act, new Vector3(60, -0.25f, 30), new Vector3(2, 0.5f, 2), false);
		// The platform has no gravity and is frozen in height and rotation, so it can only slide
		// within the x-z plane.
		body(plat, false, false).constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
		pm.PL = plat.AddComponent<Plain>(); pm.PL.Speed = 2;
		plat.AddComponent<PlainMonitor>();
		// A trigger on top of the deck (deck top at 0, zone from y 0 to 1) that moves with the
		// platform because it is its child.
		box("Zone", plat.transform, new Vector3(60, 0.5f, 30), new Vector3(2, 1, 2), true).AddComponent<PlainZone>();
		// Each stop is a 2 by 2 trigger across the platform's track at the given z, with StayTime
		// 0.5 and the platform as its target; Return1 at z 30 overlaps the platform's starting
		// spot, and Return2 lies 6 m further on.
		Func<string, float, PlainReturnFixedSpeed> stop = (name, z) => { PlainReturnFixedSpeed r = box(name, act, new Vector3(60, -0.25f, z), new Vector3(2, 2, 0.5f), true).AddComponent<PlainReturnFixedSpeed>(); r.StayTime = 0.5f; r.TargetPlain = plat; return r; };
		pm.Return1 = stop("Return1", 30); pm.Return2 = stop("Return2", 36);
		// The way on: a teleporter right of the start puts the ball on the platform's deck; extra balls wait at its far stop.
		box("PlatformTeleporter", act, new Vector3(1.25f, 0.5f, 0), new Vector3(0.5f, 1, 2), true).AddComponent<Teleporter>().TeleDes = at("Deck", plat.transform, new Vector3(60, 0.5f, 30)).transform;
		sphere("FarAddBall", act, new Vector3(60, 0.5f, 35.5f), 0.5f, true).AddComponent<AddBall>();
		GameObject rsp = box("RSPlain", act, new Vector3(70, 0.5f, 0), Vector3.one, false);
		// The block is kinematic; the two returns below carry opposite Speed values, -z at the far
		// end (z 6) and +z at the near end (z -2).
		body(rsp, false, true);
		rsp.AddComponent<RSPlain>().Speed = new Vector3(0, 0, 2);
		box("RSReturnFar", act, new Vector3(70, 0.5f, 6), new Vector3(2, 2, 0.5f), true).AddComponent<RSPlainReturn>().Speed = new Vector3(0, 0, -2);
		box("RSReturnNear", act, new Vector3(70, 0.5f, -2), new Vector3(2, 2, 0.5f), true).AddComponent<RSPlainReturn>().Speed = new Vector3(0, 0, 2);
		RandomObstacle ro = at("RandomObstacle", act, new Vector3(80, 0.5f, 0)).AddComponent<RandomObstacle>();
		ro.Speed = Vector3.right; ro.periodtime = 1;
		at("Sector", act, new Vector3(90, 0.5f, 0)).AddComponent<Sector>().Front = at("Front", act, new Vector3(90, 0.5f, 10)).transform;
		// The ship starts midway, at z 5, between From at z 0 and To at z 10; To is a trigger
		// tagged Destiny.
		SpaceShip ship = box("SpaceShip", act, new Vector3(100, 3, 5), Vector3.one, true).AddComponent<SpaceShip>();
		body(ship.gameObject, false, true);
		ship.speed = 4; ship.From = at("ShipFrom", act, new Vector3(100, 3, 0)).transform;
		ship.To = box("ShipTo", act, new Vector3(100, 3, 10), Vector3.one, true).transform;
		ship.To.tag = "Destiny";
		GameObject saw = box("SeeSaw", act, new Vector3(110, 0.5f, 0), new Vector3(1, 0.2f, 4), false);
		body(saw, false, false);
		AutoSeeSaw auto = saw.AddComponent<AutoSeeSaw>();
		auto.AngularVelocity = new Vector3(1.5f, 0, 0); auto.PeriodTime = 1;
		saw.AddComponent<SeeSaw>();
		RockHammer rock = at("RockHammer", act, new Vector3(120, 1, 0)).AddComponent<RockHammer>();
		rock.AngularVelocity = new Vector3(0, 0, 90); rock.PeriodTime = 1;
		GameObject rig = at("RotateRig", act, new Vector3(130, 1, 0));
		body(rig, false, false);
		rig.AddComponent<RotateRig>().AngularVelocity = new Vector3(0, 2, 0);
		body(at("RotatePlate", act, new Vector3(140, 1, 0)), false, false).gameObject.AddComponent<RotatePlate>();
		Clock clock = at("ClockHand", act, new Vector3(150, 0.5f, 3)).AddComponent<Clock>();
		clock.Axis = at("ClockAxis", act, new Vector3(150, 0.5f, 0)).transform; clock.Speed = 90;
		PlanetRotateAround planet = at("Planet", act, new Vector3(160, 0.5f, 4)).AddComponent<PlanetRotateAround>();
		planet.Center = at("Sun", act, new Vector3(160, 0.5f, 0)).transform; planet.Speed = 45; planet.Direction = PlanetRotateAround.Direction_Clockwise;
		GameObject ufo = at("UFO", act, new Vector3(170, 2, 0));
		ufo.AddComponent<UFOSelfRotate>().RotateSpeed = 2;
		Wheel wheel = ufo.AddComponent<Wheel>();
		// The disc sits 1 m below the UFO, and the cannon 2 m to the UFO's side takes the UFO as
		// its target.
		wheel.Target = at("Disc", act, new Vector3(170, 1, 0)).transform; wheel.Dir = Wheel.ChangeDirection.Z;
		at("Cannon", act, new Vector3(172, 1, 0)).AddComponent<Connon>().Target = ufo.transform;
		at("Selected", act, new Vector3(180, 1, 0)).AddComponent<SelectedSelfRotate>();
		// Both lookers stand near the start at x ±5, z -5; their targets are filled in by
		// WireMovers.
		at("Eye", act, new Vector3(5, 1.5f, -5)).AddComponent<LookAt>();
		SmoothLookAt smooth = at("SmoothEye", act, new Vector3(-5, 1.5f, -5)).AddComponent<SmoothLookAt>();
		smooth.damping = 5;

		// Shooters and pooled balls: templates under an inactive holder, three pools, a fixed shooter into a destroy zone, a turning one a switch starts.
		GameObject prefabs = Make("MoverPrefabs", level);
		// Builds a pooled-ball template: a solid sphere of radius 0.2 at the origin under the
		// holder, with gravity, the given tag and a Ball lifetime.
		Func<string, float, string, GameObject> shot = (name, life, tag) =>
		{
			GameObject g = sphere(name, prefabs.transform, Vector3.zero, 0.2f, false);
			g.tag = tag;
			body(g, true, false);
			g.AddComponent<Ball>().LifeTime = life;
			return g;
		};
		Spawner sp = Make("Spawner", act).AddComponent<Spawner>();
		// Makes three templates: GBall is untagged and lives 1, NGBall is tagged NGBall and lives
		// 10, and AttractiveNGBall is also tagged NGBall, lives 5 and gets a pull below.
		sp.Prefab_GBall = shot("GBall", 1, "Untagged"); sp.Prefab_NGBall = shot("NGBall", 10, "NGBall"); sp.Prefab_AttractiveNGBall = shot("AttractiveNGBall", 5, "NGBall");
		sp.Prefab_AttractiveNGBall.AddComponent<AttractiveForce>().ForceAdded = 5;
		// The holder is switched off only after every template exists, so the templates stay
		// inactive in the scene while the spawner and shooters keep references to them.
		prefabs.SetActive(false);
		sp.caches = new CachePool[3];
		// Pools 0 and 1 get size 2 and pool 2 gets size 1; each pool is a child of the spawner.
		for (int i = 0; i < 3; i++) { sp.caches[i] = Make("Pool" + i, sp.transform).AddComponent<CachePool>(); sp.caches[i].CacheSize = i < 2 ? 2 : 1; }
		Func<string, Vector3, Shooter> shooter = (name, pos) =>
		{
			Shooter s = at(name, act, pos).AddComponent<Shooter>();
			// The shoot point is set 0.6 m along the shooter's local forward, so it follows any
			// rotation the shooter gets afterwards; ShooterA at yaw -90 therefore puts it at world
			// x -10.6.
			at("ShootPoint", s.transform, pos).transform.localPosition = new Vector3(0, 0, 0.6f);
			return s;
		};
		Shooter a = shooter("ShooterA", new Vector3(-10, 0.5f, 0));
		a.transform.eulerAngles = new Vector3(0, -90, 0);
		a.IfShoot = true; a.ShootPrefab = sp.Prefab_NGBall; a.ShootDelay = 1.5f; a.ForceAdded = 4;
		// A trigger at x -14, on the -x line that ShooterA faces and 4 m past it.
		box("DestroyZone", act, new Vector3(-14, 0.5f, 0), new Vector3(1, 2, 3), true).AddComponent<BallDestroyZone>();
		Shooter b = shooter("ShooterB", new Vector3(-30, 0.5f, 0));
		// ShooterB leaves IfShoot unset and is listed by ShooterSwitch.
		b.ShootPrefab = sp.Prefab_GBall; b.ShootDelay = 0.8f; b.ForceAdded = 3;
		RotateShooter turn = b.gameObject.AddComponent<RotateShooter>();
		turn.speed = 1; turn.RotateAxis = Vector3.up;
		button("ShooterSwitch", new Vector3(-24, 0.5f, 0), new[] { b.gameObject });
		// The rock starts 3 m up at z 30, beyond the shoot ground's far edge at z 20.
		GameObject fall = sphere("Rock", act, new Vector3(-20, 3, 30), 0.3f, false);
		body(fall, true, false);
		fall.AddComponent<ObstacleSelfDestroy>(); fall.AddComponent<GeneralReset>();
		GameObject meteor = sphere("Meteor", act, new Vector3(-40, 6, 6), 0.5f, false);
		body(meteor, true, false);
		Meteor m = meteor.AddComponent<Meteor>();
		// The mark sits just above the ground (y 0.01), straight below the meteor's start at (-40,
		// 6, 6).
		m.Velocity = new Vector3(0, -4, 0); m.TargetZoneDisplay = at("MeteorMark", act, new Vector3(-40, 0.01f, 6));
		box("MeteorTrigger", act, new Vector3(-40, 0.5f, 0), Vector3.one, true).AddComponent<MeteorController>().Meteors = new[] { meteor, m.TargetZoneDisplay };

		// Animated pieces: two puzzle roads (clip "Puzzle_Down" held by its AnimationStop event), a twist and a gate, all started by one switch.
		Func<string, float, GameObject> road = (name, x) =>
		{
			// Each road is a root at z -8 with a Child at the same spot that holds the
			// auto-playing Puzzle_Down clip (length 2, stop event at 0.5) and its controller.
			GameObject r = at(name, act, new Vector3(x, 0, -8));
			GameObject c = at("Child", r.transform, r.transform.position);
			clip(c, "Puzzle_Down", 2, 0.5f, true);
			c.AddComponent<RoadAnimationControl>();
			return r;
		};
		PuzzleRoadAutoSet ra = road("RoadA", -20).AddComponent<PuzzleRoadAutoSet>();
		ra.YZhou = PuzzleRoadAutoSet.PuzzleYDirection.Zhong; ra.XZZhou = PuzzleRoadAutoSet.PuzzleXZDirection.XZhouFu;
		GameObject rb = road("RoadB", -24);
		rb.AddComponent<PuzzleRoadReset>().NeedReset = false;
		GameObject twist = at("Twist", act, new Vector3(-28, 0, -8));
		clip(twist, "Twist", 1, 0.6f, false);
		twist.AddComponent<SceneTwistControl>();
		GameObject gate = at("Gate", act, new Vector3(-32, 0, -8));
		// With stopAt 0 the clip gets no event, and its wrap mode is changed to Once after it is
		// made.
		clip(gate, "GateOpen", 1, 0, false).clip.wrapMode = WrapMode.Once;
		gate.AddComponent<StartAnimationController>();
		// A single switch at x -10 lists RoadA's root, RoadB's root, the twist and the gate.
		button("RoadSwitch", new Vector3(-10, 0.5f, -8), new[] { ra.gameObject, rb, twist, gate });
	}

	/// <summary>Level 6's chaser and lookers aim at the ball (made after the levels).</summary>
	static void WireMovers(Transform player)
	{
		// If there are no Level6 ActiveObjects, the method returns and the three targets stay
		// unset.
		GameObject act = Find("GameScenes/Level6/ActiveObjects");
		if (act == null) return;
		// This is a chained assignment: the LookAt's Target gets the ball, and that value then
		// goes to the chaser's Target. Transform.Find returns null for a missing child, and
		// calling GetComponent on it then throws.
		act.transform.Find("Chaser").GetComponent<ChasePlayer>().Target = act.transform.Find("Eye").GetComponent<LookAt>().Target = player;
		act.transform.Find("SmoothEye").GetComponent<SmoothLookAt>().target = player;
	}
}
