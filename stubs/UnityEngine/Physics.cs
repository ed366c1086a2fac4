// Plain stand-in for Unity's physics (PhysX is not rebuilt): rigidbodies integrated once per
// fixed step, sphere and box colliders, spheres pushed out of solid colliders (sharing momentum
// with free bodies, carried by a free body they rest on), trigger and collision messages,
// overlap and ray queries.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		static Rigidbody() { Physics.Hook(); }
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic;
		public float mass = 1;
		public RigidbodyConstraints constraints;
		internal Vector3 pending, carried;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>The velocity change is applied in the next fixed step, as Unity does.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.fixedDeltaTime;
			pending += force;
		}
		public void MovePosition(Vector3 position) { transform.position = position; }
		/// <summary>Zeroes the world axes the constraints freeze (positions, or rotations).</summary>
		internal Vector3 Mask(Vector3 v, bool rotation)
		{
			for (int i = 0; i < 3; i++)
				if (((int)constraints & (2 << (i + (rotation ? 3 : 0)))) != 0) v[i] = 0;
			return v;
		}
	}

	public abstract class Collider : Component
	{
		static Collider() { Physics.Hook(); }
		public bool isTrigger;
		public bool enabled = true;
		/// <summary>The rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
		/// <summary>Whether a sphere (p, r) reaches the shape; n points from the shape to p, depth is how far r reaches in.</summary>
		internal abstract bool Reach(Vector3 p, float r, out Vector3 n, out float depth);
		/// <summary>Distance along a unit ray to where it enters the shape (never from inside).</summary>
		internal abstract bool Ray(Vector3 origin, Vector3 dir, out float t);
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
		}
		internal override bool Reach(Vector3 p, float r, out Vector3 n, out float depth)
		{
			Vector3 d = p - WorldCenter;
			float dist = d.magnitude;
			n = dist > 1e-6f ? d / dist : Vector3.up;
			depth = r + WorldRadius - dist;
			return depth >= 0;
		}
		internal override bool Ray(Vector3 origin, Vector3 dir, out float t)
		{
			Vector3 m = origin - WorldCenter;
			float b = Vector3.Dot(m, dir), c = m.sqrMagnitude - WorldRadius * WorldRadius, disc = b * b - c;
			t = -b - Mathf.Sqrt(Mathf.Max(disc, 0));
			return c > 0 && disc >= 0 && t >= 0;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal Vector3 Half
		{
			get { Vector3 h = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z)); }
		}
		internal Vector3[] Axes { get { Quaternion q = transform.rotation; return new[] { q * Vector3.right, q * Vector3.up, q * Vector3.forward }; } }
		internal override bool Reach(Vector3 p, float r, out Vector3 n, out float depth)
		{
			Quaternion q = transform.rotation;
			Vector3 h = Half, l = Quaternion.Inverse(q) * (p - WorldCenter), c = l;
			for (int i = 0; i < 3; i++) c[i] = Mathf.Clamp(l[i], -h[i], h[i]);
			if (c == l)
			{
				int axis = 0;
				for (int i = 1; i < 3; i++) if (h[i] - Mathf.Abs(l[i]) < h[axis] - Mathf.Abs(l[axis])) axis = i;
				Vector3 e = Vector3.zero;
				e[axis] = l[axis] < 0 ? -1 : 1;
				n = q * e;
				depth = h[axis] - Mathf.Abs(l[axis]) + r;
				return true;
			}
			float dist = (l - c).magnitude;
			n = q * ((l - c) / dist);
			depth = r - dist;
			return depth >= 0;
		}
		internal override bool Ray(Vector3 origin, Vector3 dir, out float t)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 h = Half, o = inv * (origin - WorldCenter), d = inv * dir;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-9f) { if (Mathf.Abs(o[i]) > h[i]) return false; continue; }
				float a = (-h[i] - o[i]) / d[i], b = (h[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(a, b)); far = Mathf.Min(far, Mathf.Max(a, b));
			}
			t = near;
			return near <= far && near >= 0;
		}
	}

	public class Collision { public Collider collider; }
	public struct RaycastHit { public Collider collider; public float distance; public Vector3 point; }

	public static class Physics
	{
		static readonly Vector3 Earth = new Vector3(0, -9.81f, 0);
		public static Vector3 gravity = Earth;
		const float Skin = 0.01f;
		static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();
		static List<KeyValuePair<Collider, Collider>> overlapping = new List<KeyValuePair<Collider, Collider>>();

		static Physics()
		{
			Engine.PhysicsStep += Step;
			Engine.OnReset += () => { gravity = Earth; touching.Clear(); overlapping.Clear(); };
		}
		/// <summary>Runs the static constructor, so the step is hooked before the first frame.</summary>
		internal static void Hook() { }

		static List<Collider> Live()
		{
			return Engine.physical.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			Vector3 n; float depth;
			return Live().Where(c => c.Reach(position, radius, out n, out depth)).ToArray();
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Live())
			{
				float t;
				if (c.Ray(origin, d, out t) && t <= distance) hits.Add(new RaycastHit { collider = c, distance = t, point = origin + d * t });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		static bool Has(List<KeyValuePair<Collider, Collider>> pairs, Collider a, Collider b)
		{
			return pairs.Any(p => ReferenceEquals(p.Key, a) && ReferenceEquals(p.Value, b) || ReferenceEquals(p.Key, b) && ReferenceEquals(p.Value, a));
		}

		/// <summary>A message to a collider's object, and to its rigidbody's object when that is another.</summary>
		static void Send(Collider to, string message, object arg)
		{
			Engine.Deliver(to.gameObject, message, arg);
			Rigidbody r = to.attachedRigidbody;
			if (r != null && r.gameObject != to.gameObject) Engine.Deliver(r.gameObject, message, arg);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 n; float depth;
			SphereCollider s = a as SphereCollider ?? b as SphereCollider;
			if (s != null) return (s == a ? b : a).Reach(s.WorldCenter, s.WorldRadius, out n, out depth);
			BoxCollider x = (BoxCollider)a, y = (BoxCollider)b;
			Vector3[] ax = x.Axes, ay = y.Axes;
			Vector3 hx = x.Half, hy = y.Half, gap = y.WorldCenter - x.WorldCenter;
			List<Vector3> axes = ax.Concat(ay).ToList();
			foreach (Vector3 u in ax) foreach (Vector3 v in ay) axes.Add(Vector3.Cross(u, v));
			foreach (Vector3 l in axes)
			{
				if (l.sqrMagnitude < 1e-8f) continue;
				float reach = 0;
				for (int i = 0; i < 3; i++) reach += Mathf.Abs(Vector3.Dot(l, ax[i])) * hx[i] + Mathf.Abs(Vector3.Dot(l, ay[i])) * hy[i];
				if (Mathf.Abs(Vector3.Dot(gap, l)) > reach) return false;
			}
			return true;
		}

		static void Step()
		{
			if (Time.timeScale <= 0 || Engine.physical.Count == 0) return;
			float dt = Time.fixedDeltaTime;
			List<Collider> all = Live();
			Dictionary<Collider, Rigidbody> bodyOf = all.ToDictionary(c => c, c => c.attachedRigidbody, ReferenceEqualityComparer.Instance as IEqualityComparer<Collider>);
			List<KeyValuePair<Collider, Collider>> nowTouching = new List<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Rigidbody, Rigidbody>> resting = new List<KeyValuePair<Rigidbody, Rigidbody>>();
			foreach (Rigidbody rb in Engine.physical.OfType<Rigidbody>().Where(r => r.gameObject.activeInHierarchy).ToList())
			{
				Vector3 dv = rb.pending;
				rb.pending = Vector3.zero;
				if (rb.isKinematic) continue;
				rb.velocity = rb.Mask((rb.velocity + dv + (rb.useGravity ? gravity * dt : Vector3.zero)), false);
				rb.angularVelocity = rb.Mask(rb.angularVelocity, true);
				Transform tr = rb.transform;
				tr.position += rb.velocity * dt;
				float w = rb.angularVelocity.magnitude;
				if (w > 0) tr.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity) * tr.rotation;
				// Contacts: each solid sphere of this body is pushed out of solid colliders of other bodies.
				bool rests = false;
				Rigidbody under = null;
				foreach (Collider c in all)
				{
					SphereCollider s = c as SphereCollider;
					if (s == null || s.isTrigger || bodyOf[s] != rb) continue;
					foreach (Collider o in all)
					{
						Vector3 n; float depth;
						if (o.isTrigger || bodyOf[o] == rb || !o.Reach(s.WorldCenter, s.WorldRadius + Skin, out n, out depth)) continue;
						depth -= Skin;
						if (depth > 0) tr.position += rb.Mask(n * depth, false);
						Rigidbody other = bodyOf[o];
						bool free = other != null && !other.isKinematic;
						float into = Vector3.Dot(rb.velocity - (free ? other.velocity : Vector3.zero), n);
						if (into < 0)
						{
							// No bounce: the approach speed along n is taken out, shared by mass with a free body
							// (a static or kinematic one, or an axis the other body freezes, holds like a wall).
							Vector3 give = free ? other.Mask(n, false) / other.mass : Vector3.zero;
							float j = into / (1 / rb.mass + Vector3.Dot(give, n));
							rb.velocity -= n * (j / rb.mass);
							if (free) other.velocity += give * j;
						}
						if (Vector3.Dot(n, gravity) < -0.5f * gravity.magnitude) { rests = true; if (free) under = other; }
						if (!Has(nowTouching, s, o)) nowTouching.Add(new KeyValuePair<Collider, Collider>(s, o));
					}
				}
				if (rests) resting.Add(new KeyValuePair<Rigidbody, Rigidbody>(rb, under));
			}
			List<KeyValuePair<Collider, Collider>> wasTouching = touching;
			touching = nowTouching;
			foreach (KeyValuePair<Collider, Collider> p in nowTouching)
				if (!Has(wasTouching, p.Key, p.Value))
				{
					Send(p.Key, "OnCollisionEnter", new Collision { collider = p.Value });
					Send(p.Value, "OnCollisionEnter", new Collision { collider = p.Key });
				}
			// Triggers: a pair with a trigger on one side and a rigidbody on at least one.
			List<KeyValuePair<Collider, Collider>> inside = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.isTrigger || b.isTrigger) && bodyOf[a] != bodyOf[b] && Overlap(a, b)) inside.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			List<KeyValuePair<Collider, Collider>> was = overlapping;
			overlapping = inside;
			foreach (KeyValuePair<Collider, Collider> p in inside)
			{
				string message = Has(was, p.Key, p.Value) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(p.Key, message, p.Value);
				Send(p.Value, message, p.Key);
			}
			foreach (KeyValuePair<Collider, Collider> p in was)
				if (!Has(inside, p.Key, p.Value)) { Send(p.Key, "OnTriggerExit", p.Value); Send(p.Value, "OnTriggerExit", p.Key); }
			// Friction carries a sphere resting on a free body (after the messages, which may have set its velocity): its
			// velocity along the ground follows the body's, with what it had of its own on top. Elsewhere it keeps its own.
			foreach (KeyValuePair<Rigidbody, Rigidbody> p in resting)
			{
				Vector3 v = p.Value != null ? p.Value.velocity : Vector3.zero, gain = v - p.Key.carried, up = -gravity.normalized;
				if (p.Value != null) p.Key.velocity += gain - up * Vector3.Dot(gain, up);
				p.Key.carried = v;
			}
		}
	}
}
