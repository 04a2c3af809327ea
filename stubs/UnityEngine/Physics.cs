// Stands in for the engine's physics and navigation: sphere colliders, raycasts, contacts, moving rigidbodies and nav agents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A sphere of radius around its transform.</summary>
	public class Collider : Component
	{
		/// <summary>
		/// Every collider is a sphere of this radius around its transform's position, whatever the
		/// scale, where in Unity only SphereCollider has a radius and it grows with the transform's
		/// scale.
		/// </summary>
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		internal bool Live { get { return enabled && !destroyed && !owner.prefab && owner.activeInHierarchy; } }
	}
	public class SphereCollider : Collider { }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public Vector3 position { get { return transform.position; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		/// <summary>A force on a body of mass 1 for one fixed step.</summary>
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
		internal void Move(float dt)
		{
			velocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() { touching.Clear(); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, -1); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, -1); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 center = c.transform.position, oc = origin - center;
				float b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - c.radius * c.radius;
				if (q > 0f && b > 0f) continue;
				float disc = b * b - q;
				if (disc < 0f) continue;
				// A ray that starts inside a sphere hits it at distance 0, where Unity does not
				// report colliders the ray starts inside.
				float t = Math.Max(0f, -b - Mathf.Sqrt(disc));
				if (t > best) continue;
				best = t; found = true;
				Vector3 p = origin + d * t;
				hitInfo = new RaycastHit { point = p, normal = (p - center).normalized, distance = t, collider = c };
			}
			return found;
		}

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.scene.ToArray())
				if (go.activeInHierarchy)
					foreach (Component comp in go.components) if (comp is Collider c && c.Live) list.Add(c);
			return list;
		}

		// Moves rigidbodies and agents, then sends the contacts that began or ended.
		internal static void Simulate(float dt)
		{
			foreach (GameObject go in Engine.scene.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component comp in go.components.ToArray())
				{
					if (comp is Rigidbody rb && !rb.destroyed) rb.Move(dt);
					else if (comp is NavMeshAgent agent && agent.enabled && !agent.destroyed) agent.Move(dt);
				}
			}
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.transform.root == b.transform.root) continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					// Only Enter and Exit messages are sent; Unity also sends the Stay messages on
					// every step while the contact lasts.
					if (!touching.Contains((a, b))) Contact(a, b, "Enter");
				}
			foreach ((Collider, Collider) pair in touching)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Contact(pair.Item1, pair.Item2, "Exit");
			touching = now;
		}
		static void Contact(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.SendMessage("OnTrigger" + phase, b);
				if (!b.destroyed) b.gameObject.SendMessage("OnTrigger" + phase, a);
				return;
			}
			Vector3 point = Vector3.Lerp(a.transform.position, b.transform.position, a.radius / Math.Max(0.0001f, a.radius + b.radius));
			a.gameObject.SendMessage("OnCollision" + phase, Hit(b, point));
			if (!b.destroyed) b.gameObject.SendMessage("OnCollision" + phase, Hit(a, point));
		}
		static Collision Hit(Collider other, Vector3 point)
		{
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point } } };
		}
	}

	/// <summary>Walks straight to its destination at its speed, facing where it goes, until within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool isStopped;
		Vector3 target;
		bool hasPath;

		public Vector3 destination { get { return hasPath ? target : transform.position; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 value) { target = value; hasPath = true; return true; }
		public void Stop(bool stopUpdates) { isStopped = true; }
		public void Resume() { isStopped = false; }
		internal void Move(float dt)
		{
			if (!hasPath || isStopped || dt <= 0f) return;
			Vector3 to = target - transform.position;
			to.y = 0f;
			if (to.magnitude <= stoppingDistance) return;
			// As in the engine, the step that reaches the stopping radius ends inside it (never past the destination).
			Vector3 step = to.normalized * Math.Min(speed * dt, to.magnitude);
			transform.position += step;
			if (step.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(new Vector3(step.x, 0f, step.z));
		}
	}
}
