/*
 * Exercises debug overlays, editor gizmo helpers and cameras. Each test builds objects inside
 * Engine.Build, advances time with Engine.Run, Engine.Frame and Harness input, then reads back the
 * draw calls recorded in Gizmos.Draws and GUI.Draws, or transform positions. Every test first
 * resets static game state and prefs through Harness.Fresh or Load. Throw checks a drawn arc
 * against a closed-form sum of per-step gravity. Aim inverts one damped camera step to recover
 * where the camera is heading. Each test ends by asserting that no script exception was logged.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using UObject = UnityEngine.Object;

public class CameraAndDebugTests
{
	/// <summary>
	/// Compares by the length of the difference, so small float drift within the tolerance passes;
	/// the message shows both vectors.
	/// </summary>
	static void Near(Vector3 want, Vector3 got, float tol = 1e-3f) { Assert.True((want - got).magnitude < tol, "want " + want + " got " + got); }
	/// <summary>
	/// Keeps the recorded order, which Throw and the camera-trace checks index into.
	/// </summary>
	static DrawCall[] Drawn(string kind) { return Gizmos.Draws.Where(d => d.kind == kind).ToArray(); }
	static DrawCall[] Gui(string kind) { return GUI.Draws.Where(d => d.kind == kind).ToArray(); }
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
	static GameObject Go(string name, params Type[] types) { return Scenes.Make(name, null, types); }
	/// <summary>
	/// Only yaw is set, so a yaw of 90 turns the transform's forward to +x, which the gizmo tests
	/// use as a direction.
	/// </summary>
	static Transform At(string name, Vector3 p, float yaw = 0) { Transform t = Go(name).transform; t.position = p; t.eulerAngles = V(0, yaw, 0); return t; }
	static T Add<T>(string name, Vector3 p, float yaw = 0) where T : Component { return At(name, p, yaw).gameObject.AddComponent<T>(); }
	/// <summary>
	/// Horizontal length only, so camera distance checks ignore height.
	/// </summary>
	static float Flat(Vector3 v) { return new Vector2(v.x, v.z).magnitude; }

	[Fact]
	public void DebugOverlaysShowFrameRateLogSwipesTiltAndSnake()
	{
		Harness.Fresh();
		// These are declared outside the lambda because Engine.Build runs it and the test reads
		// the results afterwards.
		UILabel fps = null; ErrorDisplay log = null; FingerSlideDisplay fs = null; GravityTest tilt = null; GameObject snake = null, read = null;
		Engine.Build(() =>
		{
			fps = Go("FPS", typeof(UILabel), typeof(FPSDisplay)).GetComponent<UILabel>();
			log = Go("Log").AddComponent<ErrorDisplay>();
			fs = Go("Slide").AddComponent<FingerSlideDisplay>();
			// Each call makes a new set of 8 labels, so the five rows are separate arrays, one
			// slot per ring position.
			Func<UILabel[]> row = () => Enumerable.Range(0, 8).Select(i => Scenes.Label("L" + i, fs.transform)).ToArray();
			fs.FingerVec = row(); fs.FingerLength = row(); fs.FingerSpeed = row(); fs.WideSlideRatio = row(); fs.HeightSlideRatio = row();
			tilt = Go("Gravity").AddComponent<GravityTest>();
			(tilt.Target = Go("Body").AddComponent<Rigidbody>()).useGravity = false;
			snake = Go("Snake", typeof(GreedySnake));
			read = Go("Read", typeof(UILabel), typeof(ReadTest));
		});
		// The message is logged while ErrorDisplay's Log flag is still off; the later checks show
		// it was kept anyway.
		Input.acceleration = V(0.2f, -0.6f, 0.4f); Debug.Log("first"); Engine.Run(1);
		// FPS: frames over real time.
		Assert.InRange(float.Parse(fps.text), 1 / Engine.FrameTime - 0.5f, 1 / Engine.FrameTime + 0.5f);
		// Tilt: (x, z, y) × ForceFactor; boxes show x, y, z.
		Vector3 v0 = tilt.Target.velocity; Engine.Run(0.5f);
		// The acceleration (0.2, −0.6, 0.4) is applied as (x, z, y) = (0.2, 0.4, −0.6) times
		// ForceFactor; the body's gravity is off, so over 0.5 s only this changes its velocity.
		Near(V(0.2f, 0.4f, -0.6f) * tilt.ForceFactor * 0.5f, tilt.Target.velocity - v0);
		// The text of each Box sits in args[1], in x, y, z order, with three decimals of the raw
		// acceleration.
		Assert.Equal(new[] { "0.200", "-0.600", "0.400" }, Gui("Box").Select(d => (string)d.args[1]));
		// Log: kept while hidden, drawn once Log is on, not kept while disabled.
		Assert.Empty(Gui("Label"));
		Debug.LogWarning("second"); log.Log = true; Engine.Frame();
		// GravityTest's boxes are filtered out so only ErrorDisplay's calls remain: one label
		// inside a scroll view.
		Assert.Equal(new[] { "BeginScrollView", "Label", "EndScrollView" }, GUI.Draws.Where(d => d.kind != "Box").Select(d => d.kind));
		// Each message ends in a newline, and the warning is kept along with the log.
		Assert.Equal("first\nsecond\n", Gui("Label")[0].args[0]);
		// "unseen" is missing from the text checked below, so nothing is kept while the component
		// is disabled.
		log.enabled = false; Debug.Log("unseen"); log.enabled = true;
		Debug.LogError("third"); Engine.Frame();
		Assert.Equal("first\nsecond\nthird\n", Gui("Label")[0].args[0]);
		// Finger slide: moved touches fill a ring of 8 slots.
		Vector2 a = new Vector2(128, -36), b = new Vector2(-20, 50);
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = a, deltaTime = 0.04f }); Engine.Frame();
		// Slot 0 holds the vector, its length (about 132.97), length / deltaTime (about 3324), and
		// the x and y deltas divided by the screen size.
		Assert.Equal(new[] { a.ToString(), a.magnitude.ToString(), (a.magnitude / 0.04f).ToString(), (a.x / Screen.width).ToString(), (a.y / Screen.height).ToString() },
			new[] { fs.FingerVec, fs.FingerLength, fs.FingerSpeed, fs.WideSlideRatio, fs.HeightSlideRatio }.Select(l => l[0].text));
		// Seven more frames with b fill slots 1 to 7.
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = b, deltaTime = 0.02f }); Engine.Run(7 * Engine.FrameTime);
		// After 8 moved frames, slot 0 still holds a.
		Assert.Equal(new[] { a, b, b }.Select(v => v.ToString()), new[] { 0, 1, 7 }.Select(i => fs.FingerVec[i].text));
		// The ninth frame wraps around and overwrites slot 0 with b; the touches are then cleared.
		Engine.Frame(); Input.SetTouches();
		Assert.Equal(b.ToString(), fs.FingerVec[0].text);
		// Snake: right from the start at 3/s; W, A, S, D turn it.
		Assert.True(snake.transform.position.x > 3, "moved right");
		foreach (var turn in new[] { (KeyCode.W, Vector3.forward), (KeyCode.A, Vector3.left), (KeyCode.S, Vector3.back), (KeyCode.D, Vector3.right) })
		{
			// Hold runs time forward while the key is down; the expected displacement is direction
			// × 3 × elapsed time, so the turn must take effect before the first step.
			Vector3 p = snake.transform.position; float t = Time.time; Harness.Hold(turn.Item1, 0.3f);
			Near(turn.Item2 * 3 * (Time.time - t), snake.transform.position - p);
		}
		// ReadTest.rt is a static that points at the live instance; Show writes to its label.
		ReadTest.rt.Show("hello");
		Assert.Equal("hello", read.GetComponent<UILabel>().text);
		// One frame after Destroy the static is null, so destroying the component clears it.
		UObject.Destroy(read); Engine.Frame();
		Assert.Null(ReadTest.rt);
		Assert.Empty(Harness.Errors());
	}

	/// <summary>Step k of a throw: k·gap·flat + (k·gap·vy − g·gap²·k(k+1)/2) up.</summary>
	static void Throw(Vector3 start, Vector3 flat, float vy, float g, float gap, int n, Color color)
	{
		// Exactly n cubes, one per step k in order.
		DrawCall[] cubes = Drawn("DrawCube");
		Assert.Equal(n, cubes.Length);
		for (int k = 1; k <= n; k++)
		{
			// Velocity drops by g·gap before each move, so the height is the sum of (vy −
			// g·gap·i)·gap for i = 1..k. For the spring at k = 1: 0.6 − 0.1 = 0.5 up and 0.4 to
			// the right.
			Near(start + flat * gap * k + Vector3.up * (vy * gap * k - g * gap * gap * k * (k + 1) / 2), (Vector3)cubes[k - 1].args[0]);
			Assert.Equal(color, cubes[k - 1].color);
		}
		// The drawer must put Gizmos.color back to white.
		Assert.Equal(Color.white, Gizmos.color);
	}

	[Fact]
	public void EditorHelpersSwapMaterialsAndGizmosDrawTrajectories()
	{
		// AddScript adds MaterialChange to Normal materials; good devices swap them (and balls') to LiuGuang.
		string[] from = { "Normal/Normal", "Normal/Normal_Trans", "Normal/HideNormal", "DynamicMaterial/Sky_Blue", "Normal/GreenNormal", "Normal/RedNormal" };
		// Parallel to from: the Sky_Blue entry is not a Normal material, has no target and gets no
		// MaterialChange.
		string[] to = { "LiuGuang", "LiuGuang_Trans", "HideLiuGuang", null, "GreenReflective", "RedReflective" };
		Func<string, Material> mat = n => (Material)Resources.Load(n);
		foreach (bool good in new[] { true, false })
		{
			// The device flag is set before the scene is built, and each pass starts fresh.
			Harness.Fresh(); GlobalData.isGoodDevice = good; Renderer[] rs = null;
			Engine.Build(() =>
			{
				AddScript add = Go("AddScript").AddComponent<AddScript>();
				add.Normal = mat(from[0]); add.Normal_Trans = mat(from[1]); add.Hidden = mat(from[2]);
				rs = from.Select(f => Go(f).AddComponent<MeshRenderer>()).ToArray();
				for (int i = 0; i < rs.Length; i++) rs[i].sharedMaterial = mat(from[i]);
				// Renderers 4 and 5 already carry MaterialChange; the count check below shows
				// AddScript does not add a second one.
				rs[4].gameObject.AddComponent<MaterialChange>(); rs[5].gameObject.AddComponent<MaterialChange>();
			});
			Engine.Frame();
			for (int i = 0; i < rs.Length; i++)
			{
				Assert.Equal(i != 3 ? 1 : 0, rs[i].GetComponents<MaterialChange>().Length);
				// Assert.Same works because Resources.Load returns the same instance for a name;
				// only good devices get the DynamicMaterial/LiuGuang replacement.
				Assert.Same(good && to[i] != null ? mat("DynamicMaterial/LiuGuang/" + to[i]) : mat(from[i]), rs[i].sharedMaterial);
			}
		}

		// Gizmos, one at a time.
		Harness.Fresh();
		GizmosSpring spring = null; GizmosSpringAnyAngle any = null; GizmosParabola para = null; GizmosMeteorForcast cast = null; GizmosShowMeteorPosition point = null; CamTrace trace = null;
		Engine.Build(() =>
		{
			// The rigidbody has gravity off, so the meteor flies straight at Velocity from (0, 5,
			// 0).
			Func<Vector3, Meteor> meteor = v =>
			{
				Meteor m = Add<Meteor>("Meteor", V(0, 5, 0));
				m.Velocity = v; m.TargetZoneDisplay = Go("Zone"); m.gameObject.AddComponent<Rigidbody>().useGravity = false;
				return m;
			};
			// The yaw of 90 makes the throw's flat direction +x, as expected at the first Throw
			// call.
			spring = Add<GizmosSpring>("Spring", V(1, 2, 3), 90);
			spring.initialspeed = 4; spring.springvchange = 6; spring.gravity = 10; spring.pointnumber = 5;
			any = Add<GizmosSpringAnyAngle>("Any", Vector3.up);
			// Dir faces +x; Up is pitched −90 so its forward points up, giving the direction of
			// the velocity change.
			any.InitialSpeedDirTrans = At("Dir", Vector3.zero, 90); any.InitialSpeed = 2;
			(any.SpringForceDirTrans = At("Up", Vector3.zero)).eulerAngles = V(-90, 0, 0);
			any.VelocityChange = 8; any.Gravity = -9.8f;
			// The yaw of 180 faces −z, so the flat part is back × 10·cos 30°.
			para = Add<GizmosParabola>("Parabola", V(0, 0, 2), 180);
			para.initialspeed = 10; para.Angle = 30; para.gravity = 9.8f; para.pointnumber = 6; para.timegap = 0.05f;
			cast = meteor(V(-2, -1, 0)).gameObject.AddComponent<GizmosMeteorForcast>();
			cast.PosNum = 4; cast.Timegap = 0.5f;
			point = Add<GizmosShowMeteorPosition>("Point", V(3, 1, 20));
			point.TargetMeteor = meteor(V(-4, -2, 0)).transform;
			RollingSkyBall rsb = Add<RollingSkyBall>("Ball", V(0, 1, 4));
			// The ball is disabled, so it stays 16 behind Point.
			rsb.linearspeed = 3; rsb.enabled = false; point.Player = rsb.transform;
			(trace = Go("CamTrace").AddComponent<CamTrace>()).Cam = At("Camera", Vector3.zero);
		});
		MonoBehaviour[] gizmos = { spring, any, para, point, trace };
		// Enables only g, or none for null, then draws one frame; cast is left out and is switched
		// by its object's active state.
		Action<MonoBehaviour> only = g => { foreach (MonoBehaviour x in gizmos) x.enabled = x == g; Engine.Frame(); };
		only(spring);
		// Start (1, 2, 3), 4 along +x, vy 6, g 10, step 0.1, 5 red points.
		Throw(V(1, 2, 3), Vector3.right * 4, 6, 10, 0.1f, 5, Color.red);
		only(any);
		// A Gravity of −9.8 here pulls down like +9.8 in the other helpers.
		Throw(Vector3.up, Vector3.right * 2, 8, 9.8f, 0.1f, 10, Color.red);
		only(para);
		float r = 30 * Mathf.Deg2Rad;
		// About 8.66 back and 5 up, step 0.05, 6 cyan points.
		Throw(V(0, 0, 2), Vector3.back * 10 * Mathf.Cos(r), 10 * Mathf.Sin(r), 9.8f, 0.05f, 6, Color.cyan);
		only(point);
		Vector3 start = point.TargetMeteor.position; // flying while the ball (16 behind, 3/s) comes, it arrives here
		// The ball takes (20 − 4) / 3 ≈ 5.33 s; at (−4, −2, 0) the meteor covers about (−21.33,
		// −10.67, 0) in that time and must land on Point.
		Near(point.transform.position, start + point.TargetMeteor.GetComponent<Meteor>().Velocity * (20 - 4) / 3);
		Assert.Equal(start, (Vector3)Drawn("DrawCube").Single().args[0]);
		// Forecast: from the flying meteor, every Timegap s.
		only(null); cast.gameObject.SetActiveRecursively(true); Engine.Frame();
		// g = 0 gives a straight line, with the first cube at (−1, −0.5, 0) from the meteor.
		Throw(cast.transform.position, V(-2, 0, 0), -1, 0, 0.5f, 4, Color.cyan);
		cast.gameObject.SetActiveRecursively(false);
		// Camera trace: a ring of 500 positions.
		Vector3 p1 = V(1, 2, 3), p2 = V(4, 5, 6), p3 = V(7, 8, 9);
		trace.Cam.position = p1; only(trace);
		trace.Cam.position = p2; Engine.Frame();
		Assert.Equal(500, Drawn("DrawWireCube").Length);
		// Lines join consecutive slots: slot 0 = p1, slot 1 = p2, and slot 2, never written yet,
		// still reads p1.
		Assert.Equal(new object[] { p1, p2, p2, p1 }, Drawn("DrawLine").Take(2).SelectMany(d => d.args));
		trace.Cam.position = p3; Engine.Run(499 * Engine.FrameTime);
		// After 501 frames the write index wraps to slot 0, which now holds p3.
		Assert.Equal(new object[] { p3, p2, p2, p3 }, Drawn("DrawLine").Take(2).SelectMany(d => d.args));
		Assert.Empty(Harness.Errors());
	}

	/// <summary>Through "loading" as the menus start a game.</summary>
	static void Load(int level, bool mini)
	{
		Harness.StartGame();
		GlobalData.NextLoadedLevel = level; GlobalData.LoadingLittleGame = mini;
		GlobalData.LastPlayedGameType = mini ? GameType.Mini : GameType.Mission;
		// The globals are set as the menus would set them before the loading scene reads them.
		Application.LoadLevel("loading");
		Engine.Run(4);
	}
	static void CloseTutorial() { Harness.Tap(Scenes.PathOf(UObject.FindObjectOfType<TutorialInGame>().transform), "CloseWindow"); }

	/// <summary>Two frames: distance and height CamFollow damped toward in the second, the ball's flat speed.</summary>
	static float[] Aim(CamFollow cf)
	{
		Transform ball = cf.target, cam = cf.transform;
		Vector3 b0 = ball.position; Engine.Frame();
		Vector3 c1 = cam.position, b1 = ball.position; float speed = Flat(ball.rigidbody.velocity); Engine.Frame();
		float kd = cf.distanceDamping * Time.fixedDeltaTime, kh = cf.heightDamping * Time.fixedDeltaTime;
		// This assumes one fixed step per frame. Damping gives d1 = (1 − kd)·d0 + kd·want, so want
		// = (d1 − (1 − kd)·d0) / kd; for example kd = 0.1, d0 = 5, d1 = 5.1 gives 6. Height is
		// solved the same way, relative to the ball.
		return new[] { (Flat(cam.position - b1) - (1 - kd) * Flat(c1 - b0)) / kd, (cam.position.y - (1 - kh) * c1.y) / kh - b1.y }.Select(x => (float)Math.Round(x, 2)).Concat(new[] { speed }).ToArray();
	}

	[Fact]
	public void LevelCameraFollowsBySpeedAndSlope_ResetsFast_AndSeesThroughWalls()
	{
		Load(1, false); CloseTutorial();
		Transform ball = GameObject.FindGameObjectWithTag("Player").transform;
		CamFollow cf = Camera.main.GetComponent<CamFollow>();
		Transform cam = cf.transform; Renderer wall = null;
		// A ramp with a Slope trigger, a wall in the view, a slope probe; the level camera's CamProtect aims at the ball.
		Engine.Build(() =>
		{
			Transform ramp = Go("Ramp").transform;
			// A length of √68 = √(8² + 2²) and a pitch of atan2(2, 8) make the ramp climb 2 over
			// 8, with its top through (0, 1, 10).
			ramp.gameObject.AddComponent<BoxCollider>().size = V(3, 0.2f, Mathf.Sqrt(68));
			ramp.eulerAngles = V(-Mathf.Atan2(2, 8) * Mathf.Rad2Deg, 0, 0);
			ramp.position = V(0, 1, 10) - ramp.up * 0.1f;
			BoxCollider slope = Add<BoxCollider>("Slope", V(0, 2, 10));
			slope.tag = "Slope"; slope.isTrigger = true; slope.size = V(3, 4, 8);
			// Placed between the camera and the resting ball, so it blocks the view.
			wall = Add<MeshRenderer>("Wall", V(0, 1.16f, -2.2f));
			wall.gameObject.AddComponent<BoxCollider>().size = V(3, 0.2f, 0.2f);
			wall.sharedMaterial = new Material("Wall");
			ball.gameObject.AddComponent<EnvironmentDetection>().bm = ball.GetComponent<BallMove>();
		});
		Assert.Same(ball, cam.GetComponent<CamProtect>().Target);
		// On a low-end device the wall keeps its own material; the wait lets the ball settle.
		Material own = wall.sharedMaterial; GlobalData.isGoodDevice = false; Harness.Wait(1.5f);
		// At rest: BaseDistance behind, 0.75 up; the wall AirWall on good devices only.
		Assert.Equal(new[] { cf.BaseDistance, 0.75f }, Aim(cf).Take(2));
		Assert.Same(own, wall.sharedMaterial);
		GlobalData.isGoodDevice = true; Engine.Frame();
		Assert.Same(Resources.Load("DynamicMaterial/AirWall"), wall.sharedMaterial);
		// Rolling: 0.45 back per unit of speed; the wall, out of view, gets its own back.
		Harness.Hold(KeyCode.W, 0.8f);
		float[] aim = Aim(cf);
		Assert.True(aim[2] > 3, "rolling");
		// For example, a speed of 4 adds 1.8 to BaseDistance, capped at 6.5.
		Assert.Equal(new[] { (float)Math.Round(Mathf.Clamp(cf.BaseDistance + aim[2] * 0.45f, cf.BaseDistance, 6.5f), 2), 0.75f }, aim.Take(2));
		Assert.Same(own, wall.sharedMaterial);
		// Slope: 0.5 above going up, 1.5 rolling back down.
		Harness.Until(() => ball.rigidbody.velocity.y > 0.3f);
		Assert.Equal(0.5f, Aim(cf)[1]);
		Harness.Until(() => ball.rigidbody.velocity.y < -0.3f);
		Assert.Equal(1.5f, Aim(cf)[1]);
		// Fallen below LowestFollowHeight: height held, closing in.
		Harness.Until(() => ball.position.y < cf.LowestFollowHeight);
		Engine.Frame(); Vector3 c = cam.position; Engine.Frame();
		// Once below LowestFollowHeight, the camera height stays the same from frame to frame.
		Assert.Equal(c.y, cam.position.y);
		Assert.True(Flat(cam.position - ball.position) < Flat(c - ball.position), "closing in");
		// Respawn: snapped about 1 above, turned as the ball.
		Harness.Until(() => ball.position.y > 0);
		Assert.Equal(V(0, 0.5f, 4), ball.position);
		Assert.InRange(cam.position.y - 0.5f, 0.9f, 1);
		// The flattened camera forward must be within 1° of the ball's forward.
		Assert.Equal(0, Vector3.Angle(ball.forward, V(cam.forward.x, 0, cam.forward.z)), 1);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void MiniGameAndEventCamerasFollowAndReset()
	{
		// March Forward: BackGroundCamera turns with it, the background keeps its Z gap; Restart turns CamFollow back.
		Load(1, true); CloseTutorial();
		CamFollow cf = Camera.main.GetComponent<CamFollow>();
		Transform ball = cf.target, bg = UObject.FindObjectOfType<ConditionalFollow>().transform;
		Vector3 bg0 = bg.position; float b0 = ball.position.z;
		Harness.Hold(KeyCode.W, 0.6f); Harness.Hold(KeyCode.D, 0.1f); Harness.Wait(0.5f);
		// BackGroundCamera copies CamFollow's rotation exactly.
		Assert.Equal(cf.transform.eulerAngles, UObject.FindObjectOfType<BackGroundCamera>().transform.eulerAngles);
		Assert.True(cf.transform.eulerAngles.x > 5 && cf.transform.eulerAngles.y > 2, "pitched and turned");
		// The background moves in z by the ball's z displacement only.
		Near(bg0 + Vector3.forward * (ball.position.z - b0), bg.position);
		string menu = Scenes.PathOf(MarchForwardMenu.instance.transform);
		Harness.Tap(menu, "PauseClicked"); Harness.Tap(menu, "RestartClicked");
		Assert.Equal(0, cf.transform.eulerAngles.y, 3);
		Near(bg0, bg.position);

		// Rolling Sky: 5% a step toward the start gap; the ball dead, 1% toward 2 ahead.
		Load(2, true);
		Transform cam = Camera.main.transform;
		ball = cam.GetComponent<RSCamFollow>().TargetBall;
		float gap = ball.position.z - cam.position.z;
		Assert.Equal(ball.position.x, cam.position.x);
		CloseTutorial(); Harness.Wait(0.5f);
		float z = cam.position.z, bz = ball.position.z; Engine.Frame();
		// Each frame the camera moves 5% of the way toward the ball's z minus the starting gap.
		Assert.Equal(Mathf.Lerp(z, bz - gap, 0.05f), cam.position.z, 4);
		Harness.Until(() => !ball.gameObject.activeSelf);
		z = cam.position.z; Harness.Wait(0.5f);
		// Each of 25 frames closes 1% toward a point 2 ahead: 2·(1 − 0.99²⁵) ≈ 0.444.
		Assert.Equal(z + 2 * (1 - Mathf.Pow(0.99f, 25)), cam.position.z, 3);

		// Event camera: on while score balls enter, off 3 s after the last.
		Harness.Fresh();
		Camera eventCam = null; Rigidbody score = null, player = null; Transform back = null;
		Engine.Build(() =>
		{
			(eventCam = Go("EventCam").AddComponent<Camera>()).gameObject.active = false;
			BoxCollider zone = Go("Zone").AddComponent<BoxCollider>();
			zone.isTrigger = true; zone.size = V(10, 2, 1);
			zone.gameObject.AddComponent<EventCamControl>().TargetCam = eventCam;
			Func<string, float, Rigidbody> roll = (tag, x) =>
			{
				Transform t = At(tag, V(x, 0, -3)); t.tag = tag; t.gameObject.AddComponent<SphereCollider>();
				Rigidbody r = t.gameObject.AddComponent<Rigidbody>(); r.useGravity = false; return r;
			};
			// Both balls start at z = −3 inside the zone's 10-wide span; only the tag differs.
			score = roll("ScoreBall", 2); player = roll("Player", -2);
			(back = At("Back", V(1, 2, 50))).gameObject.AddComponent<BackGroundFollow>().Target = score.transform;
		});
		player.velocity = Vector3.forward * 5; Harness.Wait(1.5f);
		// The Player passing through leaves the camera off.
		Assert.False(eventCam.gameObject.activeSelf);
		score.velocity = Vector3.forward * 5;
		Harness.Until(() => eventCam.gameObject.activeSelf);
		float on = Time.time; Harness.Wait(1);
		score.velocity = -score.velocity;
		Harness.Until(() => !eventCam.gameObject.activeSelf);
		// The reversed ball enters again, which restarts the 3 s countdown.
		Assert.True(Time.time > on + 4, "the second entry kept it on");
		// The offset of 53 is 50 − (−3): only z follows the target, while x and y stay.
		Near(V(1, 2, score.transform.position.z + 53), back.position); // BackGroundFollow
		Assert.Empty(Harness.Errors());
	}
}
