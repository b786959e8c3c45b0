// Stand-in for Unity's 2D physics: bodies, colliders, joints and Physics2D keep what is set and
// record forces; nothing is simulated. Collisions and trigger contacts come from the host, which
// sends OnCollisionEnter2D / OnTriggerEnter2D (and Stay/Exit) with these event objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force = 0, Impulse = 1 }
	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public RigidbodyType2D bodyType;
		public float mass = 1f, gravityScale = 1f, drag, angularDrag = 0.05f;
		internal bool sleeping;
		public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		public float rotation { get { return transform.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0, 0, value); } }
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			// Only Impulse changes velocity here, at once by force / mass; Force mode leaves
			// velocity unchanged, unlike Unity, which applies the force over the physics step.
			if (mode == ForceMode2D.Impulse && mass > 0) velocity += force / mass;
			Engine.Record("Rigidbody2D.AddForce " + name + " " + force + " " + mode);
		}
		/// <summary>
		/// Unlike Unity, the position is ignored, so no torque results.
		/// </summary>
		public void AddForceAtPosition(Vector2 force, Vector2 pos, ForceMode2D mode = ForceMode2D.Force) { AddForce(force, mode); }
		/// <summary>
		/// The torque is only recorded; angularVelocity never changes.
		/// </summary>
		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force) { Engine.Record("Rigidbody2D.AddTorque " + name + " " + torque); }
		public void MovePosition(Vector2 p) { position = p; }
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
	}

	public class PhysicsMaterial2D : Object { public float bounciness, friction; }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public float density = 1f;
		public Vector2 offset;
		public PhysicsMaterial2D sharedMaterial;
		public Bounds bounds { get { return new Bounds(transform.position + (Vector3)offset, Size()); } }
		internal virtual Vector3 Size() { return transform.lossyScale; }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector3 Size() { return Vector3.Scale(size, transform.lossyScale); }
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector3 Size() { return transform.lossyScale * (2 * radius); }
	}
	public class FixedJoint2D : Behaviour { public Rigidbody2D connectedBody; }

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
		public static void Simulate(float step) { Engine.Record("Physics2D.Simulate " + step); }
		/// <summary>Colliders whose bounds the segment crosses, nearest first, each hit where the segment enters the box.</summary>
		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			Vector2 d = end - start;
			// Each collider is tested as its axis-aligned bounds box, circles included, and no
			// layer mask or trigger setting applies, unlike Unity's casts against the real shapes.
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				Bounds b = c.bounds;
				float enter = 0, leave = 1;
				for (int axis = 0; axis < 2 && enter <= leave; axis++)
				{
					float from = axis == 0 ? start.x : start.y, step = axis == 0 ? d.x : d.y;
					float min = axis == 0 ? b.min.x : b.min.y, max = axis == 0 ? b.max.x : b.max.y;
					if (step == 0) { if (from < min || from > max) leave = -1; continue; }
					float t1 = (min - from) / step, t2 = (max - from) / step;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					leave = System.Math.Min(leave, System.Math.Max(t1, t2));
				}
				if (enter > leave) continue;
				Vector2 p = start + d * enter;
				hits.Add(new RaycastHit2D { collider = c, point = p, fraction = enter, distance = (p - start).magnitude });
			}
			hits.Sort((x, y) => x.fraction.CompareTo(y.fraction));
			return hits.ToArray();
		}
	}
}
