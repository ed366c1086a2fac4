// Plain stand-in for Unity's physics (PhysX is not rebuilt).
using System.Collections.Generic;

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
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic;
		public float mass = 1, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void MovePosition(Vector3 p) { transform.position = p; }
	}
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}
	public class SphereCollider : Collider { public float radius = 0.5f; public Vector3 center; }
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }
	public class Collision { public Collider collider; public GameObject gameObject { get { return collider.gameObject; } } public Transform transform { get { return collider.transform; } } }
	public struct RaycastHit { public Collider collider; public float distance; public Vector3 point; public Transform transform { get { return collider.transform; } } }
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return new RaycastHit[0]; }
	}
}
