// Stand-in for Unity's 2D physics: bodies, colliders, joints and Physics2D keep what is set and
// record forces; nothing is simulated. Collisions and trigger contacts come from the host, which
// sends OnCollisionEnter2D / OnTriggerEnter2D (and Stay/Exit) with these event objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force = 0, Impulse = 1 }
	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
	public enum RigidbodySleepMode2D { NeverSleep = 0, StartAwake = 1, StartAsleep = 2 }
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public RigidbodyType2D bodyType;
		public float mass = 1f, gravityScale = 1f, drag, angularDrag = 0.05f, inertia = 1f;
		public bool simulated = true, freezeRotation;
		public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;
		public RigidbodyConstraints2D constraints;
		public Vector2 centerOfMass;
		internal bool sleeping;
		public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		public float rotation { get { return transform.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0, 0, value); } }
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (mode == ForceMode2D.Impulse && mass > 0) velocity += force / mass;
			Engine.Record("Rigidbody2D.AddForce " + name + " " + force + " " + mode);
		}
		public void AddForceAtPosition(Vector2 force, Vector2 pos, ForceMode2D mode = ForceMode2D.Force) { AddForce(force, mode); }
		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force) { Engine.Record("Rigidbody2D.AddTorque " + name + " " + torque); }
		public void MovePosition(Vector2 p) { position = p; }
		public void MoveRotation(float angle) { rotation = angle; }
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
		public bool IsAwake() { return !sleeping; }
	}

	public class PhysicsMaterial2D : Object { public float bounciness, friction; }

	public class Collider2D : Behaviour
	{
		public bool isTrigger, usedByEffector;
		public float density = 1f;
		public Vector2 offset;
		public PhysicsMaterial2D sharedMaterial;
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		public Bounds bounds { get { return new Bounds(transform.position + (Vector3)offset, Size()); } }
		internal virtual Vector3 Size() { return transform.lossyScale; }
		public bool OverlapPoint(Vector2 p) { return bounds.Contains(p); }
		public bool IsTouching(Collider2D other) { return false; }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector3 Size() { return Vector3.Scale(size, transform.lossyScale); }
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector3 Size() { return transform.lossyScale * (2 * radius); }
	}
	public class PolygonCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }
	public class EdgeCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public bool enableCollision;
		public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
	}
	public class AnchoredJoint2D : Joint2D { public Vector2 anchor, connectedAnchor; public bool autoConfigureConnectedAnchor = true; }
	public class FixedJoint2D : AnchoredJoint2D { public float dampingRatio, frequency; }
	public class HingeJoint2D : AnchoredJoint2D { public bool useLimits, useMotor; }
	public class SpringJoint2D : AnchoredJoint2D { public float distance, dampingRatio, frequency; }
	public class DistanceJoint2D : AnchoredJoint2D { public float distance; }

	public struct ContactPoint2D
	{
		public Vector2 point, normal;
		public Collider2D collider, otherCollider;
	}

	public class Collision2D
	{
		public Collider2D collider, otherCollider;
		public Rigidbody2D rigidbody, otherRigidbody;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts = new ContactPoint2D[0];
		public bool enabled = true;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point, normal;
		public float distance, fraction;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
	}

	public static class Physics2D
	{
		public static bool autoSimulation = true;
		public static Vector2 gravity = new Vector2(0, -9.81f);
		public static void Simulate(float step) { Engine.Record("Physics2D.Simulate " + step); }
		/// <summary>Colliders whose bounds the segment crosses, nearest first.</summary>
		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				Bounds b = c.bounds;
				for (int i = 0; i <= 20; i++)
				{
					Vector2 p = start + (end - start) * (i / 20f);
					if (b.Contains(p)) { hits.Add(new RaycastHit2D { collider = c, point = p, fraction = i / 20f, distance = (p - start).magnitude }); break; }
				}
			}
			hits.Sort((a, b) => a.fraction.CompareTo(b.fraction));
			return hits.ToArray();
		}
		public static Collider2D OverlapPoint(Vector2 p)
		{
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>()) if (c.OverlapPoint(p)) return c;
			return null;
		}
		public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true) { }
	}
}
