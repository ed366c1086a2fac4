using UnityEngine;
using Xunit;

/// <summary>Level mechanisms on the physics stand-in: a ball falls, rests, is blown along the floor and thrown by a spring; a meteor hits the floor.</summary>
public class PhysicsTests
{
	[Fact]
	public void BallLandsIsBlownAlongFloorIntoSpringAndThrown()
	{
		Harness.Fresh();
		Rigidbody ball = null; GroundedDetection probe = null; RotateFan fan = null; Meteor meteor = null;
		Engine.Build(() =>
		{
			System.Func<string, Vector3, Vector3, bool, GameObject> box = (name, pos, size, trigger) =>
			{
				GameObject g = new GameObject(name);
				g.transform.position = pos;
				BoxCollider c = g.AddComponent<BoxCollider>();
				c.size = size; c.isTrigger = trigger;
				return g;
			};
			// A floor 0.2 thick by its scale (top at y 0.1), a fan's wind zone at the start, a spring further on.
			box("Floor", Vector3.zero, new Vector3(2, 1, 80), false).transform.localScale = new Vector3(1, 0.2f, 1);
			fan = new GameObject("Fan").AddComponent<RotateFan>();
			fan.FanAxis = new GameObject("Axis").transform;
			fan.AxisVec = Vector3.forward; fan.MaxRotateSpeed = 1;
			GameObject wind = box("WindZone", new Vector3(0, 0.6f, 2), new Vector3(2, 1, 4), true);
			wind.transform.parent = fan.transform;
			AddForceZone zone = wind.AddComponent<AddForceZone>();
			zone.WindDir = Vector3.forward; zone.WindForce = 5;
			Spring spring = box("Spring", new Vector3(0, 0.6f, 8), new Vector3(2, 1, 1), true).AddComponent<Spring>();
			spring.ForceAdded = 8;
			spring.Dir = new GameObject("Dir").transform;
			spring.Dir.rotation = Quaternion.Euler(-45, 0, 0);
			meteor = new GameObject("Meteor").AddComponent<Meteor>();
			meteor.transform.position = new Vector3(0, 3, 30);
			meteor.gameObject.AddComponent<Rigidbody>();
			meteor.gameObject.AddComponent<SphereCollider>();
			meteor.Velocity = new Vector3(0, -5, 0);
			meteor.TargetZoneDisplay = new GameObject("TargetZone");
			GameObject b = new GameObject("Ball");
			b.transform.position = new Vector3(0, 2, 1);
			ball = b.AddComponent<Rigidbody>();
			ball.constraints = RigidbodyConstraints.FreezeRotation;
			b.AddComponent<SphereCollider>();
			BallMove move = b.AddComponent<BallMove>();
			move.enabled = false;
			GameObject foot = new GameObject("GroundDetection");
			foot.transform.parent = b.transform;
			foot.transform.localPosition = new Vector3(0, -0.5f, 0);
			probe = foot.AddComponent<GroundedDetection>();
			probe.bm = move;
		});

		// A meteor hides itself at start; shown (as its controller does), it flies and hides again on hitting the floor.
		Engine.Frame();
		Assert.False(meteor.gameObject.activeSelf);
		meteor.gameObject.SetActiveRecursively(true);
		// Falling: the probe overlaps only the ball's own collider.
		Engine.Run(0.3f);
		Assert.False(probe.OnGround);
		Assert.True(ball.velocity.y < -2);
		// Dropped on the floor, the ball comes to rest on it and the probe reports ground.
		Engine.Run(1);
		Assert.Equal(0.6f, ball.transform.position.y, 2);
		Assert.True(ball.velocity.magnitude < 0.01f);
		Assert.Equal(1f, ball.transform.position.z, 3);
		Assert.True(probe.OnGround);
		Assert.False(meteor.gameObject.activeSelf);
		Assert.Equal(0.6f, meteor.transform.position.y, 2);

		// The fan is switched on: its wind pushes the ball while it stays inside, then it rolls on.
		fan.SendMessage("Trigger");
		float cruise = 0, highest = 0; bool flew = false;
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame();
			Vector3 p = ball.transform.position;
			if (p.z < 7) { Assert.Equal(0.6f, p.y, 2); Assert.True(probe.OnGround); }
			if (p.z > 4.6f && p.z < 7) { if (cruise == 0) cruise = ball.velocity.z; Assert.Equal(cruise, ball.velocity.z, 3); }
			highest = Mathf.Max(highest, p.y);
			if (p.y > 1) { flew = true; Assert.False(probe.OnGround); }
		}
		// Off the wind the ball kept ~5.9 m/s; the spring threw it up along Dir (8 m/s at 45 degrees) and it landed again.
		Assert.InRange(cruise, 5.5f, 6.3f);
		Assert.True(flew);
		Assert.InRange(highest, 2.1f, 2.4f);
		Assert.InRange(ball.velocity.z, cruise + 5.5f, cruise + 5.8f);
		Assert.Equal(0.6f, ball.transform.position.y, 2);
		Assert.True(probe.OnGround);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void BallsShareMomentumByMassAndAMovingBodyCarriesTheBallOnIt()
	{
		Harness.Fresh();
		Rigidbody a = null, b = null, deck = null, rider = null;
		Engine.Build(() =>
		{
			System.Func<Vector3, float, Rigidbody> ball = (pos, mass) =>
			{
				GameObject g = new GameObject("Ball");
				g.transform.position = pos;
				g.AddComponent<SphereCollider>();
				Rigidbody r = g.AddComponent<Rigidbody>();
				r.mass = mass;
				return r;
			};
			new GameObject("Floor").AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
			a = ball(new Vector3(-3, 1, 0), 1); b = ball(new Vector3(0, 1, 0), 2);
			a.velocity = new Vector3(3, 0, 0);
			GameObject box = new GameObject("Deck");
			box.transform.position = new Vector3(0, 1, 30);
			box.AddComponent<BoxCollider>();
			deck = box.AddComponent<Rigidbody>();
			deck.useGravity = false;
			deck.constraints = RigidbodyConstraints.FreezePositionY;
			rider = ball(new Vector3(0, 2, 30), 1);
		});
		// Ball a (mass 1, 3 m/s) runs into ball b (mass 2, at rest): with no bounce both go on at 1 m/s.
		Engine.Run(1.5f);
		Assert.Equal(1, a.velocity.x, 3);
		Assert.Equal(1, b.velocity.x, 3);
		// The deck slides off at 2 m/s: the ball resting on it follows its velocity, with its own push on top.
		deck.velocity = new Vector3(0, 0, 2);
		Engine.Run(0.5f);
		Assert.Equal(2, rider.velocity.z, 3);
		rider.AddForce(new Vector3(1, 0, 0), ForceMode.VelocityChange);
		deck.velocity = new Vector3(0, 0, -2);
		Engine.Run(0.1f);
		Assert.Equal(new Vector3(1, 0, -2), rider.velocity);
	}
}
