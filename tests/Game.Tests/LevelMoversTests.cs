using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The forces, movers, shooters and animated pieces of the example's level 6, met in a running level.</summary>
public class LevelMoversTests
{
	const string Act = "GameScenes/Level6/ActiveObjects/";
	const float Dt = 0.02f;
	static Transform T(string name) { return Harness.Find(Act + name).transform; }
	static TC C<TC>(string name) where TC : Component { return T(name).GetComponent<TC>(); }
	static bool On(string name) { return Harness.Active(Act + name); }
	static Transform Ball { get { return GameObject.FindGameObjectWithTag("Player").transform; } }
	static Rigidbody Body { get { return Ball.GetComponent<Rigidbody>(); } }
	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
	static void Near(Vector3 want, Vector3 got, float tolerance = 0.01f) { Assert.True((want - got).magnitude <= tolerance, "want " + want + " got " + got); }
	static void Near(float want, float got, float tolerance) { Assert.True(Mathf.Abs(want - got) <= tolerance, "want " + want + " got " + got); }

	/// <summary>The ball put somewhere, at rest.</summary>
	static void Put(float x, float y, float z) { Ball.position = new Vector3(x, y, z); Body.velocity = Vector3.zero; }
	/// <summary>The ball below its dead height: BallMove respawns it and the ResetManager sends InGameReset.</summary>
	static void Die()
	{
		Put(0, -7, 0);
		Engine.Frame();
		Near(new Vector3(0, 0.5f, 0), Ball.position, 0.05f);
	}

	[Fact]
	public void ForcesChaseAttractKnockBlowBoostAndSpringTheBall()
	{
		Harness.PlayLevel(6);
		// The satellite's radius finds the beacon and is pulled to it (force 5, mass 1).
		Vector3 s0 = T("Satellite").position;
		Harness.Wait(0.4f);
		Vector3 pulled = T("Satellite").position - s0;
		Assert.Equal(T("Beacon"), C<AttractiveForce>("Satellite").Center);
		Assert.InRange(Vector3.Angle(pulled, T("Beacon").position - s0), 0, 1);
		Near(0.5f * 5 * 0.16f, pulled.magnitude, 0.07f);

		// The chaser's pushes (3 each frame, added up while the loading bar held time) drove it to the corner of its cage nearest the ball; it heads for the ball put elsewhere.
		Near(new Vector3(18.5f, 0.5f, 18.5f), T("Chaser").position, 0.02f);
		Put(26, 0.5f, 23);
		Harness.Wait(0.4f);
		Vector3 chased = T("Chaser").position - new Vector3(18.5f, 0.5f, 18.5f);
		Assert.InRange(Vector3.Angle(chased, Ball.position - T("Chaser").position), 0, 1);
		Near(0.5f * 3 * 0.16f, chased.magnitude, 0.03f);

		// The hammer: the ball in it is struck down by 7.5 and the hammer hides; it is back, swung to 315, after the respawn, and gone after AppearTime.
		Put(46, 3, 0);
		Frames(2);
		Assert.False(On("Hammer"));
		Assert.InRange(Body.velocity.y, -7.5f - 2 * 9.81f * Dt - 0.01f, -7.5f - 9.81f * Dt + 0.01f);
		Harness.Until(() => On("Hammer"));
		Assert.InRange(T("Hammer").eulerAngles.z, 315, 315 + 10 * Dt * Mathf.Rad2Deg + 0.1f);
		Harness.Wait(1.9f);
		Assert.True(On("Hammer"));
		Harness.Wait(0.2f);
		Assert.False(On("Hammer"));

		// Fan: its wind zone does nothing until the switch triggers it; then the blades turn about AxisVec toward MaxRotateSpeed and the wind pushes along WindDir.
		Put(10, 0.5f, 2);
		Harness.Wait(0.2f);
		Assert.Equal(Vector3.zero, Body.velocity);
		// From the runway's start, forward then right: the pad there takes the ball to the forces ground, facing the switch and the wind beyond it.
		Die();
		Harness.Hold(KeyCode.W, 0.6f);
		Harness.Wait(0.5f);
		Harness.Hold(KeyCode.D, 0.5f);
		Harness.Until(() => Ball.position.x > 4, 1);
		Harness.Hold(KeyCode.W, 1);
		Assert.True(C<RotateFan>("Fan").Triggered && C<AddForceZone>("Fan/WindZone").Triggered);
		float pushed = Body.velocity.z;
		Harness.Until(() => Ball.position.z > 5, 1);
		Assert.True(Body.velocity.z > pushed + 3, "blown to " + Body.velocity);
		Harness.Wait(3);
		Quaternion blades = T("Fan/Blades").rotation;
		Frames(10);
		Near(Vector3.forward, T("Fan/Blades").forward);
		Near(5 * (1 - Mathf.Pow(0.98f, 215)) * 10 * Dt * Mathf.Rad2Deg, Quaternion.Angle(blades, T("Fan/Blades").rotation), 1);
		Put(10, 0.5f, 1.5f);
		Frames(10);
		Assert.InRange(Vector3.Angle(Body.velocity, Vector3.forward), 0, 1);
		Assert.InRange(Body.velocity.z, 20 * Dt * 7, 20 * Dt * 9);

		// Boost area: an impulse of 6 along its own forward (+x) just after entering.
		Put(16, 0.5f, 0);
		Harness.Wait(0.2f);
		Near(new Vector3(6, 0, 0), Body.velocity, 0.05f);
		// Spring: 8 along its Dir (up 45 degrees); RSSpring: 6 along its Dir (up) at once.
		Put(22, 0.5f, 0);
		Harness.Until(() => Body.velocity.y > 1, 0.3f);
		Near(C<Spring>("Spring").Dir.forward * 8 + Physics.gravity * Dt, Body.velocity, 0.05f);
		Put(28, 0.5f, 0);
		Harness.Until(() => Body.velocity.y > 1, 0.1f);
		Near(6 - 9.81f * Dt, Body.velocity.y, 0.05f);

		// Attractive core: the ball inside gets an AttractiveForce to the core and is pulled to it; leaving removes the force.
		Put(34, 0.5f, 2);
		Frames(1);
		AttractiveForce pull = Ball.GetComponent<AttractiveForce>();
		Assert.True(pull != null && pull.Center == T("Core") && pull.ForceAdded == 20);
		Frames(10);
		Assert.InRange(Vector3.Angle(Body.velocity, Vector3.back), 0, 1);
		Put(0, 0.5f, 0);
		Frames(2);
		Assert.Null(Ball.GetComponent<AttractiveForce>());
		// A second core overlapping the first: leaving the first keeps the pull toward the second, entered since; leaving that one removes it.
		GameObject second = (GameObject)UnityEngine.Object.Instantiate(T("Core").gameObject, new Vector3(34, 0.5f, 4), Quaternion.identity);
		foreach (float z in new[] { -1f, 2, 6 }) { Put(34, 0.5f, z); Frames(1); }
		pull = Ball.GetComponent<AttractiveForce>();
		Assert.True(pull != null && pull.Center == second.transform);
		Put(0, 0.5f, 0);
		Frames(2);
		Assert.Null(Ball.GetComponent<AttractiveForce>());
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void TheMovingPlatformCarriesTheBallFromTheTeleporterToItsFarEnd()
	{
		Harness.PlayLevel(6);
		Transform plat = T("Platform");
		Plain plain = plat.GetComponent<Plain>();
		BallMove bm = Ball.GetComponent<BallMove>();
		// A tap to the right at the start: the teleporter there puts the ball on the platform's deck.
		Harness.Hold(KeyCode.D, 0.3f);
		Harness.Until(() => bm.OnMovingPlain, 1);
		// The platform carries it (its velocity is the platform's) back to Return1, then all the way to its far stop by Return2 and the extra balls there.
		Harness.Until(() => plain.GetSpeedVec().z < 0, 1);
		Harness.Until(() => plain.GetSpeedVec().z > 0, 3);
		Near(new Vector3(60, 0.5f, 31.25f), Ball.position, 0.1f);
		Harness.Until(() => { Near(plat.rigidbody.velocity, Body.velocity); return plain.GetSpeedVec() == Vector3.zero; }, 2);
		Engine.Frame();
		Near(Vector3.zero, Body.velocity);
		Near(new Vector3(60, 0.5f, 34.8f), Ball.position, 0.1f);
		// It never fell: the first move took a ball, the far stop gave three.
		Assert.Equal("7", Harness.Text("UIRoot/InGameMenu/LifeNumber"));
		// On a deck in two zones the plain is entered twice; stepping off leaves it for both.
		((GameObject)UnityEngine.Object.Instantiate(T("Platform/Zone").gameObject)).transform.parent = plat;
		Frames(2);
		Put(0, 0.5f, 0);
		Frames(1);
		Assert.False(bm.OnMovingPlain);
		Assert.Empty(Harness.Errors());
	}

	static void Turned(Quaternion want, Quaternion got) { Assert.True(Quaternion.Angle(want, got) < 0.1f, "want " + want.eulerAngles + " got " + got.eulerAngles); }

	[Fact]
	public void MoversKeepTheirSpeedsAnglesAndPathsAndResetOnRespawnAndRestart()
	{
		Harness.PlayLevel(6);
		float t0 = Time.time;
		// The platform starts midway between its stops, heading for Return2 at Speed; the ball on it is on a moving plain.
		Transform plat = T("Platform");
		Plain plain = plat.GetComponent<Plain>();
		Near(new Vector3(60, -0.25f, 33), plat.position, 0.05f);
		Assert.Equal(new Vector3(0, 0, 2), plain.GetSpeedVec());
		BallMove bm = Ball.GetComponent<BallMove>();
		Put(60, 0.5f, plat.position.z);
		Frames(2);
		Assert.True(bm.OnMovingPlain && bm.GetPlain() == plain);
		Put(0, 0.5f, 0);
		Frames(1);
		Assert.False(bm.OnMovingPlain);

		// 0.2 s of the others: each as its fields say.
		Transform ship = T("SpaceShip"), sector = T("Sector"), hand = T("ClockHand"), planet = T("Planet"), ufo = T("UFO"), rig = T("RotateRig"), plate = T("RotatePlate"), rock = T("RockHammer"), sel = T("Selected"), eye = T("SmoothEye");
		Vector3 ship0 = ship.position, sector0 = sector.position, hand0 = hand.position, planet0 = planet.position, rs0 = T("RSPlain").position, ro0 = T("RandomObstacle").position;
		Quaternion ufo0 = ufo.rotation, rig0 = rig.rotation, plate0 = plate.rotation, rock0 = rock.rotation, sel0 = sel.rotation;
		Func<float> look = () => Quaternion.Angle(eye.rotation, Quaternion.LookRotation(Ball.position - eye.position));
		float look0 = look();
		Engine.Frame();
		Near(look0 * (1 - Dt * 5), look(), 0.01f);
		Frames(9);
		float t = 10 * Dt;
		Near(Vector3.forward, ship.forward);
		Near(ship0 + Vector3.forward * 4 * t, ship.position);
		Near(rs0 + new Vector3(0, 0, 2) * t, T("RSPlain").position);
		Near(ro0 + Vector3.right * t, T("RandomObstacle").position);
		Near(sector0 + (T("Front").position - sector0) * (1 - Mathf.Pow(1 - Dt, 10)), sector.position);
		Near(T("ClockAxis").position + Quaternion.AngleAxis(90 * t, Vector3.up) * (hand0 - T("ClockAxis").position), hand.position);
		Near(T("Sun").position + Quaternion.AngleAxis(-45 * t, Vector3.up) * (planet0 - T("Sun").position), planet.position);
		Turned(Quaternion.AngleAxis(2 * t * Mathf.Rad2Deg, Vector3.up) * ufo0, ufo.rotation);
		Turned(Quaternion.AngleAxis(2 * t * Mathf.Rad2Deg, Vector3.up) * rig0, rig.rotation);
		Turned(Quaternion.AngleAxis(t * Mathf.Rad2Deg, Vector3.up) * plate0, plate.rotation);
		Turned(rock0 * Quaternion.AngleAxis(90 * t, Vector3.forward), rock.rotation);
		Turned(sel0 * Quaternion.AngleAxis(10 * 3 * Dt * Mathf.Rad2Deg, Vector3.forward), sel.rotation);
		Turned(Quaternion.Euler(0, 0, ufo.eulerAngles.y), T("Disc").rotation);
		Turned(Quaternion.Euler(0, ufo.eulerAngles.y, 0), T("Cannon").rotation);
		Near((Ball.position - T("Eye").position).normalized, T("Eye").forward);

		// The seesaw turns at 1.5 rad/s about x, held at 30 degrees, and back after PeriodTime to 330; the rock hammer swings 90 degrees/s, back from the first step past PeriodTime.
		Harness.Wait(0.8f - (Time.time - t0));
		Near(30, T("SeeSaw").eulerAngles.x, 0.01f);
		Near(72, rock.eulerAngles.z, 2);
		// The platform halts in Return2 for StayTime, then heads back to Return1.
		Harness.Until(() => plain.GetSpeedVec() == Vector3.zero);
		Assert.InRange(plat.position.z, 34.74f, 34.8f);
		int stay = 0;
		for (; plain.GetSpeedVec() == Vector3.zero && stay < 100; stay++) Engine.Frame();
		Assert.InRange(stay * Dt, 0.48f, 0.54f);
		Assert.Equal(new Vector3(0, 0, -2), plain.GetSpeedVec());
		RandomObstacle ro = C<RandomObstacle>("RandomObstacle");
		Assert.Equal(Vector3.left, ro.Speed);
		Harness.Wait(1.8f - (Time.time - t0));
		Near(330, T("SeeSaw").eulerAngles.x, 0.01f);
		Assert.Equal(new Vector3(0, 0, -90), rock.GetComponent<RockHammer>().AngularVelocity);
		Near(90 * (2 * (1 + Dt) - 1.8f), rock.eulerAngles.z, 2);
		// The plate meets the far return (at z 6) and goes back; the ship reached its Destiny (at z 10) and starts again from From.
		Harness.Until(() => C<RSPlain>("RSPlain").Speed == new Vector3(0, 0, -2));
		Assert.InRange(T("RSPlain").position.z, 5.2f, 5.26f);
		float far = 0;
		Harness.Until(() => { far = Mathf.Max(far, ship.position.z); return ship.position.z < far; });
		Assert.InRange(far, 8.95f, 9.1f);
		Near(T("ShipFrom").position + Vector3.forward * 4 * Dt, ship.position);

		// The random block (moving along Speed at first, reversed at the first change): each frame it holds (State 1) or moves by Speed.
		for (int i = 0; i < 100; i++)
		{
			Vector3 p = ro.transform.position, v = ro.Speed;
			int state = ro.State;
			Engine.Frame();
			Near(state == 1 ? p : p + v * Dt, ro.transform.position, 1e-4f);
		}

		// A respawn puts the ship back at From, the seesaw and the rock hammer back to their start and their first direction.
		Harness.Wait(0.3f);
		Die();
		Near(T("ShipFrom").position + Vector3.forward * 4 * Dt, ship.position);
		Near(0, Quaternion.Angle(Quaternion.identity, T("SeeSaw").rotation), 1.5f * Dt * Mathf.Rad2Deg + 0.01f);
		Assert.Equal(new Vector3(1.5f, 0, 0), C<AutoSeeSaw>("SeeSaw").AngularVelocity);
		Near(0, Quaternion.Angle(Quaternion.identity, rock.rotation), 90 * Dt + 0.01f);
		Assert.Equal(new Vector3(0, 0, 90), rock.GetComponent<RockHammer>().AngularVelocity);
		// A restart puts the plate back at its start with its first speed.
		Harness.RestartLevel();
		Near(new Vector3(70, 0.5f, 2 * Dt), T("RSPlain").position);
		Assert.Equal(new Vector3(0, 0, 2), C<RSPlain>("RSPlain").Speed);
		// Paused, the clock stands but Selected still turns its 0.06 rad a frame (its step was read once, at Start).
		Harness.Tap("UIRoot/InGameMenu", "Pause");
		hand0 = hand.position; sel0 = sel.rotation;
		Frames(5);
		Assert.Equal(hand0, hand.position);
		Turned(sel0 * Quaternion.AngleAxis(5 * 3 * Dt * Mathf.Rad2Deg, Vector3.forward), sel.rotation);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void ShootersFireFromTheirPoolsAndMeteorsFallWhenTheBallComes()
	{
		Harness.PlayLevel(6);
		GameObject[] gball = Spawner.spawner.caches[0].Pool, ngball = Spawner.spawner.caches[1].Pool;
		Shooter b = C<Shooter>("ShooterB");
		Assert.False(On("Meteor") || On("MeteorMark") || b.IfShoot || gball.Any(g => g.activeSelf));
		Assert.True(On("Rock"));
		// Shooter B's switch turns it on: it fires at once, then every ShootDelay (0.8), 3 along its ShootPoint, which RotateShooter turns 1 rad/s about up.
		Put(-24, 0.5f, 0);
		Frames(1);
		Assert.True(b.IfShoot);
		Func<GameObject, Vector3> aim = g => (g.transform.position - T("ShooterB").position) / 0.6f;
		Harness.Until(() => gball[0].activeSelf, 0.1f);
		Vector3 aim0 = aim(gball[0]);
		Near(1, aim0.magnitude, 1e-3f);
		Put(0, 0.5f, 0);
		Frames(1);
		Near(aim0 * 3 + Physics.gravity * Dt, gball[0].rigidbody.velocity);
		Harness.Until(() => gball[1].activeSelf, 1);
		Near((0.8f + Dt) * Mathf.Rad2Deg, Vector3.Angle(aim0, aim(gball[1])), 0.1f);
		// A GBall goes back to its pool after its LifeTime (1).
		Harness.Until(() => !gball[0].activeSelf, 0.3f);
		Assert.True(gball[1].activeSelf);

		// Shooter A fires an NGBall along -x after ShootDelay (1.5); the destroy zone (x -13.5 .. -14.5) takes it; the next shot takes the next pool slot.
		Harness.Until(() => ngball[0].activeSelf, 1);
		Near(T("ShooterA/ShootPoint").position, ngball[0].transform.position, 1e-3f);
		Harness.Until(() => !ngball[0].activeSelf, 1.5f);
		Assert.InRange(ngball[0].transform.position.x, -13.4f, -13.3f);
		Harness.Until(() => ngball[1].activeSelf, 2);
		Assert.False(ngball[0].activeSelf);
		// The rock fell off and went out below -5.
		Harness.Until(() => !On("Rock"), 1);
		Assert.True(T("Rock").position.y < -5);

		// The meteor trigger wakes the meteor and its mark; the meteor flies at Velocity and hides with its mark where it hits the floor.
		Put(-40, 0.5f, 0);
		Frames(1);
		Assert.True(On("Meteor") && On("MeteorMark"));
		Frames(1);
		Near(new Vector3(0, -4, 0) + Physics.gravity * Dt, C<Rigidbody>("Meteor").velocity);
		Harness.Until(() => !On("Meteor"), 2);
		Assert.False(On("MeteorMark"));
		Near(new Vector3(-40, 0.5f, 6), T("Meteor").position, 0.1f);

		// A respawn: shooter B is off again, the rock is back on its ledge (GeneralReset) and falls again.
		Die();
		Assert.False(b.IfShoot);
		Near(new Vector3(-20, 3, 30), T("Rock").position, 0.01f);
		Harness.Wait(1.2f);
		Assert.DoesNotContain(gball, g => g.activeSelf);
		Put(-24, 0.5f, 0);
		Frames(1);
		Assert.True(b.IfShoot);
		// Shots 0.4 s apart outlive the two slots: the third takes back the oldest, and the one just fired flies on.
		b.ShootDelay = 0.4f;
		Harness.Until(() => gball.All(g => g.activeSelf), 1);
		GameObject newest = gball.OrderBy(g => Vector3.Distance(g.transform.position, T("ShooterB").position)).First();
		Harness.Wait(0.45f);
		Assert.True(Vector3.Distance(newest.transform.position, T("ShooterB").position) > 1.5f);
		// A restart: the meteor back up and hidden, shooter B off.
		Harness.RestartLevel();
		Assert.False(On("Meteor") || b.IfShoot);
		Near(new Vector3(-40, 6, 6), T("Meteor").position);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void AnimatedRoadsTwistAndGateRunTheirClipsFromTheSwitchAndReset()
	{
		Harness.PlayLevel(6);
		Func<string, AnimationState> clip = name => { Animation a = T(name).GetComponent<Animation>(); return a[a.clip.name]; };
		AnimationState roadA = clip("RoadA/Child"), roadB = clip("RoadB/Child"), twist = clip("Twist"), gate = clip("Gate");
		Func<AnimationState, float, float, bool> at = (s, time, speed) => s.enabled && Mathf.Abs(s.time - time) <= Dt + 1e-4f && s.speed == speed;
		// RoadA is tilted by (Zhong, XZhouFu): the road -90 about z, its child +90, so the child stands as it was.
		Near(new Vector3(0, 0, 270), T("RoadA").eulerAngles, 0.01f);
		Near(new Vector3(0, 0, 90), T("RoadA/Child").localEulerAngles, 0.01f);
		Turned(Quaternion.identity, T("RoadA/Child").rotation);
		// The roads' "Puzzle_Down" plays by itself until its AnimationStop event (0.5 s) holds it; the twist and the gate wait.
		Harness.Wait(1);
		Assert.True(at(roadA, 0.5f, 0) && at(roadB, 0.5f, 0));
		Assert.False(twist.enabled || gate.enabled);
		// The switch: the roads play on to their end (2 s), the twist plays to its own stop (0.6 s), the gate plays once.
		Put(-10, 0.5f, -8);
		Frames(2);
		Assert.True(roadA.speed == 1 && roadB.speed == 1 && twist.enabled && gate.enabled);
		Put(0, 0.5f, 0);
		Harness.Wait(2);
		Assert.True(at(roadA, 2, 1) && at(roadB, 2, 1) && at(twist, 0.6f, 0));
		Assert.False(gate.enabled);

		// A respawn: RoadA (NeedReset) plays again from the start to its stop; RoadB (NeedReset off) holds its end; the twist stays.
		Die();
		Assert.True(at(roadA, 0, 1) && at(roadB, 2, 0) && at(twist, 0.6f, 0));
		Harness.Wait(1);
		Assert.True(at(roadA, 0.5f, 0));
		// A restart: both roads from the start again; the twist and the gate stopped, the twist rewound.
		Harness.RestartLevel();
		Assert.True(at(roadA, 0, 1) && at(roadB, 0, 1));
		Assert.False(twist.enabled || gate.enabled);
		Assert.Equal(0, twist.time);
		Harness.Wait(1);
		Assert.True(at(roadA, 0.5f, 0) && at(roadB, 0.5f, 0));
		Assert.Empty(Harness.Errors());
	}
}
