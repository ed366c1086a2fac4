using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraAndDebugTests
{
	static void Near(Vector3 want, Vector3 got, float tol = 1e-3f) { Assert.True((want - got).magnitude < tol, "want " + want + " got " + got); }
	static DrawCall[] Drawn(string kind) { return Gizmos.Draws.Where(d => d.kind == kind).ToArray(); }
	static DrawCall[] Gui(string kind) { return GUI.Draws.Where(d => d.kind == kind).ToArray(); }

	[Fact]
	public void DebugOverlaysShowFrameRateLogSwipesTiltAndSnake()
	{
		Harness.Fresh();
		UILabel fps = null; ErrorDisplay log = null; FingerSlideDisplay slide = null; GravityTest tilt = null; GameObject snake = null, read = null;
		Engine.Build(() =>
		{
			fps = Scenes.Make("FPS", null, typeof(UILabel), typeof(FPSDisplay)).GetComponent<UILabel>();
			log = Scenes.Make("Log", null).AddComponent<ErrorDisplay>();
			slide = Scenes.Make("Slide", null).AddComponent<FingerSlideDisplay>();
			Func<UILabel[]> row = () => Enumerable.Range(0, 8).Select(i => Scenes.Label("L" + i, slide.transform)).ToArray();
			slide.FingerVec = row(); slide.FingerLength = row(); slide.FingerSpeed = row(); slide.WideSlideRatio = row(); slide.HeightSlideRatio = row();
			tilt = Scenes.Make("Gravity", null).AddComponent<GravityTest>();
			tilt.Target = Scenes.Make("Body", null, typeof(Rigidbody)).GetComponent<Rigidbody>();
			tilt.Target.useGravity = false;
			snake = Scenes.Make("Snake", null, typeof(GreedySnake));
			read = Scenes.Make("Read", null, typeof(UILabel), typeof(ReadTest));
		});
		Input.acceleration = new Vector3(0.2f, -0.6f, 0.4f);
		Debug.Log("first");
		Engine.Run(1);
		// FPS: frames over real seconds, recomputed every frame.
		Assert.InRange(float.Parse(fps.text), 1 / Engine.FrameTime - 0.5f, 1 / Engine.FrameTime + 0.5f);

		// Tilt: device (x, z, y) times ForceFactor pushes the body; three boxes show x, y, z.
		Vector3 v0 = tilt.Target.velocity;
		Engine.Run(0.5f);
		Near(new Vector3(0.2f, 0.4f, -0.6f) * tilt.ForceFactor * 0.5f, tilt.Target.velocity - v0);
		Assert.Equal(new[] { "0.200", "-0.600", "0.400" }, Gui("Box").Select(d => (string)d.args[1]).ToArray());
		Assert.Equal(new[] { 5f, 30f, 55f }, Gui("Box").Select(d => ((Rect)d.args[0]).y).ToArray());

		// Log: collected while hidden, drawn in a scroll view once Log is on; nothing collected while disabled.
		Assert.Empty(Gui("Label"));
		Debug.LogWarning("second");
		log.Log = true;
		Engine.Frame();
		Assert.Equal(new[] { "BeginScrollView", "Label", "EndScrollView" }, GUI.Draws.Where(d => d.kind != "Box").Select(d => d.kind).ToArray());
		Assert.Equal("first\nsecond\n", Gui("Label")[0].args[0]);
		log.enabled = false;
		Debug.Log("unseen");
		log.enabled = true;
		Debug.LogError("third");
		Engine.Frame();
		Assert.Equal("first\nsecond\nthird\n", Gui("Label")[0].args[0]);

		// Finger slide: a moved touch fills the next of eight slots with the swipe, its length, speed and screen ratios.
		Vector2 a = new Vector2(128, -36), b = new Vector2(-20, 50);
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = a, deltaTime = 0.04f });
		Engine.Frame();
		Assert.Equal(a.ToString(), slide.FingerVec[0].text);
		Assert.Equal(a.magnitude.ToString(), slide.FingerLength[0].text);
		Assert.Equal((a.magnitude / 0.04f).ToString(), slide.FingerSpeed[0].text);
		Assert.Equal((a.x / Screen.width).ToString(), slide.WideSlideRatio[0].text);
		Assert.Equal((a.y / Screen.height).ToString(), slide.HeightSlideRatio[0].text);
		Input.SetTouches(new Touch { phase = TouchPhase.Stationary, deltaPosition = b, deltaTime = 0.02f });
		Engine.Frame();
		Assert.Equal("", slide.FingerVec[1].text);
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = b, deltaTime = 0.02f });
		Engine.Run(7 * Engine.FrameTime);
		Assert.Equal(a.ToString(), slide.FingerVec[0].text);
		Assert.Equal(b.ToString(), slide.FingerVec[7].text);
		Engine.Frame();
		Assert.Equal(b.ToString(), slide.FingerVec[0].text);
		Input.SetTouches();

		// Snake: starts moving right at 3 units a second; W, A, S, D turn it.
		foreach (var turn in new[] { (KeyCode.W, Vector3.forward), (KeyCode.A, Vector3.left), (KeyCode.S, Vector3.back), (KeyCode.D, Vector3.right) })
		{
			Vector3 p = snake.transform.position;
			float t = Time.time;
			Harness.Hold(turn.Item1, 0.3f);
			Near(turn.Item2 * 3 * (Time.time - t), snake.transform.position - p);
		}
		Assert.True(snake.transform.position.x > 3, "moved right from the start");

		// ReadTest: its handle writes into its label until the object is destroyed.
		ReadTest.rt.Show("hello");
		Assert.Equal("hello", read.GetComponent<UILabel>().text);
		UnityEngine.Object.Destroy(read);
		Engine.Frame();
		Assert.Null(ReadTest.rt);
		Assert.Empty(Harness.Errors());
	}

	/// <summary>Cubes drawn at step k = 1.. of a throw: k·gap along the flat velocity, k·gap·vy up, less g·gap²·k(k+1)/2.</summary>
	static void Throw(Vector3 start, Vector3 flat, float vy, float g, float gap, int n, Color color)
	{
		DrawCall[] cubes = Drawn("DrawCube");
		Assert.Equal(n, cubes.Length);
		for (int k = 1; k <= n; k++)
		{
			Near(start + flat * gap * k + Vector3.up * (vy * gap * k - g * gap * gap * k * (k + 1) / 2), (Vector3)cubes[k - 1].args[0]);
			Assert.Equal(color, cubes[k - 1].color);
		}
		Assert.Equal(Color.white, Gizmos.color);
	}

	[Fact]
	public void EditorHelpersSwapMaterialsAndGizmosDrawTrajectories()
	{
		// AddScript gives MaterialChange to renderers with a Normal material; on good devices those swap to LiuGuang.
		foreach (bool good in new[] { true, false })
		{
			Harness.Fresh();
			GlobalData.isGoodDevice = good;
			Func<string, Material> mat = n => (Material)Resources.Load(n);
			string[] from = { "Normal/Normal", "Normal/Normal_Trans", "Normal/HideNormal", "DynamicMaterial/Sky_Blue", "Normal/GreenNormal", "Normal/RedNormal" };
			string[] to = { "LiuGuang", "LiuGuang_Trans", "HideLiuGuang", null, "GreenReflective", "RedReflective" };
			Renderer[] rs = null;
			Engine.Build(() =>
			{
				AddScript add = Scenes.Make("AddScript", null).AddComponent<AddScript>();
				add.Normal = mat(from[0]); add.Normal_Trans = mat(from[1]); add.Hidden = mat(from[2]);
				rs = from.Select(f => Scenes.Make(f, null, typeof(MeshRenderer)).GetComponent<Renderer>()).ToArray();
				for (int i = 0; i < rs.Length; i++) rs[i].sharedMaterial = mat(from[i]);
				rs[4].gameObject.AddComponent<MaterialChange>(); rs[5].gameObject.AddComponent<MaterialChange>();
			});
			Engine.Frame();
			for (int i = 0; i < rs.Length; i++)
			{
				Assert.Equal(i != 3 ? 1 : 0, rs[i].GetComponents<MaterialChange>().Length);
				Assert.Same(good && to[i] != null ? mat("DynamicMaterial/LiuGuang/" + to[i]) : mat(from[i]), rs[i].sharedMaterial);
			}
		}

		// Gizmos, one at a time: spring, spring at any angle, parabola, meteor forecast, meteor start point, camera trace.
		Harness.Fresh();
		GizmosSpring spring = null; GizmosSpringAnyAngle any = null; GizmosParabola para = null; GizmosMeteorForcast forecast = null;
		GizmosShowMeteorPosition point = null; CamTrace trace = null;
		Engine.Build(() =>
		{
			Func<string, Vector3, float, Transform> at = (n, p, yaw) => { Transform t = Scenes.Make(n, null).transform; t.position = p; t.eulerAngles = new Vector3(0, yaw, 0); return t; };
			Func<string, Vector3, Meteor> meteor = (n, v) =>
			{
				Meteor m = at(n, new Vector3(0, 5, 0), 0).gameObject.AddComponent<Meteor>();
				m.Velocity = v; m.TargetZoneDisplay = Scenes.Make("Zone", null); m.gameObject.AddComponent<Rigidbody>().useGravity = false;
				return m;
			};
			spring = at("Spring", new Vector3(1, 2, 3), 90).gameObject.AddComponent<GizmosSpring>();
			spring.initialspeed = 4; spring.springvchange = 6; spring.gravity = 10; spring.pointnumber = 5;
			any = at("Any", new Vector3(0, 1, 0), 0).gameObject.AddComponent<GizmosSpringAnyAngle>();
			any.InitialSpeedDirTrans = at("Dir", Vector3.zero, 90); any.InitialSpeed = 2;
			any.SpringForceDirTrans = at("Up", Vector3.zero, 0); any.SpringForceDirTrans.eulerAngles = new Vector3(-90, 0, 0);
			any.VelocityChange = 8; any.Gravity = -9.8f;
			para = at("Parabola", new Vector3(0, 0, 2), 180).gameObject.AddComponent<GizmosParabola>();
			para.initialspeed = 10; para.Angle = 30; para.gravity = 9.8f; para.pointnumber = 6; para.timegap = 0.05f;
			forecast = meteor("Flying", new Vector3(-2, -1, 0)).gameObject.AddComponent<GizmosMeteorForcast>();
			forecast.PosNum = 4; forecast.Timegap = 0.5f;
			point = at("Point", new Vector3(3, 1, 20), 0).gameObject.AddComponent<GizmosShowMeteorPosition>();
			point.TargetMeteor = meteor("Meteor", new Vector3(-4, -2, 0)).transform;
			point.Player = at("Ball", new Vector3(0, 1, 4), 0).gameObject.AddComponent<RollingSkyBall>().transform;
			point.Player.GetComponent<RollingSkyBall>().linearspeed = 3; point.Player.GetComponent<RollingSkyBall>().enabled = false;
			trace = Scenes.Make("CamTrace", null).AddComponent<CamTrace>();
			trace.Cam = at("Camera", Vector3.zero, 0);
		});
		MonoBehaviour[] gizmos = { spring, any, para, point, trace };
		Action<MonoBehaviour> only = g => { foreach (MonoBehaviour x in gizmos) x.enabled = x == g; Engine.Frame(); };
		only(spring);
		Throw(new Vector3(1, 2, 3), Vector3.right * 4, 6, 10, 0.1f, 5, Color.red);
		only(any);
		Throw(new Vector3(0, 1, 0), Vector3.right * 2, 8, 9.8f, 0.1f, 10, Color.red);
		only(para);
		Throw(new Vector3(0, 0, 2), Vector3.back * 10 * Mathf.Cos(30 * Mathf.Deg2Rad), 10 * Mathf.Sin(30 * Mathf.Deg2Rad), 9.8f, 0.05f, 6, Color.cyan);
		// The start point: the meteor is put where, flying at its velocity while the ball reaches this Z, it arrives here.
		only(point);
		Vector3 start = point.TargetMeteor.position;
		Near(point.transform.position, start + point.TargetMeteor.GetComponent<Meteor>().Velocity * (point.transform.position.z - point.Player.position.z) / 3);
		Assert.Equal(start, (Vector3)Drawn("DrawCube").Single().args[0]);
		Assert.Equal(Color.cyan, Drawn("DrawCube")[0].color);
		// The forecast: once the meteor is shown and flies, cubes every Timegap seconds along its straight path.
		only(null);
		Assert.False(forecast.gameObject.activeSelf);
		forecast.gameObject.SetActiveRecursively(true);
		Engine.Frame();
		Throw(forecast.transform.position, new Vector3(-2, 0, 0), -1, 0, 0.5f, 4, Color.cyan);
		Assert.Equal(new Vector3(-2, -1, 0), forecast.rigidbody.velocity);
		// The camera trace: 500 positions in a ring, joined by lines, each marked with a small cube.
		forecast.gameObject.SetActiveRecursively(false);
		Vector3 a = new Vector3(1, 2, 3), b = new Vector3(4, 5, 6), c = new Vector3(7, 8, 9);
		trace.Cam.position = a;
		only(trace);
		trace.Cam.position = b;
		Engine.Frame();
		Assert.Equal(499, Drawn("DrawLine").Length);
		Assert.Equal(500, Drawn("DrawWireCube").Length);
		Assert.Equal(new object[] { a, b }, Drawn("DrawLine")[0].args);
		Assert.Equal(new object[] { b, a }, Drawn("DrawLine")[1].args);
		trace.Cam.position = c;
		Engine.Run(499 * Engine.FrameTime);
		Assert.Equal(new object[] { c, b }, Drawn("DrawLine")[0].args);
		Assert.Equal(new object[] { b, c }, Drawn("DrawLine")[1].args);
		Assert.Empty(Harness.Errors());
	}
}
