// Stand-in for the Unity engine's physics (UnityEngine): colliders, Rigidbody, joints, LayerMask, Physics.Raycast/Linecast
// and the trigger messages; only what src/ calls. No solver: shapes are spheres and axis-aligned boxes in world space,
// triggers are found by overlap each fixed step, and a Rigidbody only keeps the values it is given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public struct LayerMask
	{
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask mask; mask.m_Mask = intVal; return mask; }
	}

	public class Collider : Component
	{
		internal bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger;
		/// <summary>The Rigidbody on this object or the nearest parent, as in Unity.</summary>
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

		public Collider() { Physics.s_Colliders.Add(this); }

		internal bool IsLive
		{
			get { return !m_Destroyed && m_Enabled && m_GameObject != null && !m_GameObject.m_Destroyed && !m_GameObject.IsAsset && m_GameObject.activeInHierarchy; }
		}

		/// <summary>The world shape: a sphere (radius >= 0) or an axis-aligned box (radius < 0, center and half extents).</summary>
		internal virtual void GetShape(out Vector3 center, out Vector3 half, out float radius) { center = transform.position; half = Vector3.zero; radius = -1f; }

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		internal void Box(Vector3 localCenter, Vector3 localSize, out Vector3 center, out Vector3 half, out float radius)
		{
			center = transform.TransformPoint(localCenter);
			half = Vector3.Scale(localSize, Abs(transform.lossyScale)) * 0.5f;
			radius = -1f;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override void GetShape(out Vector3 c, out Vector3 half, out float r)
		{
			Vector3 s = Abs(transform.lossyScale);
			c = transform.TransformPoint(center);
			half = Vector3.zero;
			r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override void GetShape(out Vector3 c, out Vector3 half, out float r) { Box(center, size, out c, out half, out r); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		/// <summary>The axis of the capsule: 0 x, 1 y, 2 z.</summary>
		public int direction = 1;

		// Taken as the box around the capsule.
		internal override void GetShape(out Vector3 c, out Vector3 half, out float r)
		{
			float d = radius * 2f, h = Math.Max(height, d);
			Box(center, new Vector3(direction == 0 ? h : d, direction == 1 ? h : d, direction == 2 ? h : d), out c, out half, out r);
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;

		// The box around the mesh's vertices, or a unit box without a mesh, scaled by the transform.
		internal override void GetShape(out Vector3 c, out Vector3 half, out float r)
		{
			Vector3 min = new Vector3(-0.5f, -0.5f, -0.5f), max = new Vector3(0.5f, 0.5f, 0.5f);
			if (sharedMesh != null) sharedMesh.GetExtents(ref min, ref max);
			Box((min + max) * 0.5f, max - min, out c, out half, out r);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;

		/// <summary>No solver: the force only changes the stored velocity, as one step of it would.</summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
	}

	public class CharacterJoint : Component
	{
		public float breakForce = float.PositiveInfinity;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	/// <summary>Collision messages are never sent here (there is no solver); the type exists for the handlers' signatures.</summary>
	public class Collision
	{
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		internal static readonly List<Collider> s_Colliders = new List<Collider>();
		static List<(Collider, Collider)> s_Touching = new List<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			bool found = false;
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float distance; Vector3 normal;
				if (!Intersect(c, origin, dir, out distance, out normal) || distance > maxDistance || (found && distance >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { collider = c, point = origin + dir * distance, normal = normal, distance = distance };
				found = true;
			}
			return found;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Linecast(start, end, out hit, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
		}

		static List<Collider> Live()
		{
			s_Colliders.RemoveAll(c => c.m_Destroyed || c.m_GameObject == null || c.m_GameObject.m_Destroyed);
			return s_Colliders.FindAll(c => c.IsLive);
		}

		// Distance along a unit ray to the shape's surface; a ray that starts inside a shape does not hit it, as in Unity.
		static bool Intersect(Collider c, Vector3 o, Vector3 d, out float distance, out Vector3 normal)
		{
			Vector3 center, half; float radius;
			c.GetShape(out center, out half, out radius);
			distance = 0f; normal = Vector3.zero;
			if (radius >= 0f)
			{
				Vector3 m = o - center;
				float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - radius * radius;
				if (q <= 0f || b > 0f) return false;
				float disc = b * b - q;
				if (disc < 0f) return false;
				distance = -b - (float)Math.Sqrt(disc);
				normal = (o + d * distance - center).normalized;
				return true;
			}
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float oi = Get(o, i) - Get(center, i), di = Get(d, i), h = Get(half, i);
				if (Math.Abs(di) < 1e-9f) { if (oi < -h || oi > h) return false; continue; }
				float t1 = (-h - oi) / di, t2 = (h - oi) / di;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tMin) { tMin = t1; axis = i; }
				tMax = Math.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			if (axis < 0 || tMin < 0f) return false;
			distance = tMin;
			float sign = Get(d, axis) > 0f ? -1f : 1f;
			normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
			return true;
		}

		static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		static bool Overlap(Vector3 ca, Vector3 ha, float ra, Vector3 cb, Vector3 hb, float rb)
		{
			if (ra >= 0f && rb >= 0f) return (ca - cb).sqrMagnitude < (ra + rb) * (ra + rb);
			if (ra >= 0f) return SphereBox(ca, ra, cb, hb);
			if (rb >= 0f) return SphereBox(cb, rb, ca, ha);
			for (int i = 0; i < 3; i++)
				if (Math.Abs(Get(ca, i) - Get(cb, i)) >= Get(ha, i) + Get(hb, i)) return false;
			return true;
		}

		static bool SphereBox(Vector3 c, float r, Vector3 boxCenter, Vector3 half)
		{
			float sq = 0f;
			for (int i = 0; i < 3; i++)
			{
				float d = Math.Abs(Get(c, i) - Get(boxCenter, i)) - Get(half, i);
				if (d > 0f) sq += d * d;
			}
			return sq < r * r;
		}

		/// <summary>
		/// Run by the frame loop after each fixed step's FixedUpdate: finds the overlapping pairs of live colliders where one is a
		/// trigger and one side has a Rigidbody, and sends OnTriggerEnter on the first step, OnTriggerStay while they overlap and
		/// OnTriggerExit when they part or one of them is disabled, deactivated or destroyed.
		/// </summary>
		internal static void ProcessTriggers()
		{
			List<Collider> live = Live();
			int n = live.Count;
			Rigidbody[] bodies = new Rigidbody[n];
			Vector3[] centers = new Vector3[n], halves = new Vector3[n];
			float[] radii = new float[n];
			for (int i = 0; i < n; i++) { bodies[i] = live[i].attachedRigidbody; live[i].GetShape(out centers[i], out halves[i], out radii[i]); }
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					Collider a = live[i], b = live[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if ((bodies[i] == null && bodies[j] == null) || (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))) continue;
					if (Overlap(centers[i], halves[i], radii[i], centers[j], halves[j], radii[j])) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
				}
			List<KeyValuePair<string, (Collider, Collider)>> messages = new List<KeyValuePair<string, (Collider, Collider)>>();
			foreach ((Collider, Collider) pair in s_Touching)
				if (!now.Contains(pair)) messages.Add(new KeyValuePair<string, (Collider, Collider)>("OnTriggerExit", pair));
			// The pairs in the order they began to touch, as the engine keeps its trigger pairs: so a collider's messages come
			// from what entered it longest ago first and from the newest last.
			HashSet<(Collider, Collider)> before = new HashSet<(Collider, Collider)>(s_Touching);
			List<(Collider, Collider)> touching = s_Touching.Where(now.Contains).Concat(now.Where(pair => !before.Contains(pair))).ToList();
			foreach ((Collider, Collider) pair in touching)
				messages.Add(new KeyValuePair<string, (Collider, Collider)>(before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair));
			s_Touching = touching;
			foreach (KeyValuePair<string, (Collider, Collider)> m in messages)
			{
				Send(m.Value.Item1, m.Key, m.Value.Item2);
				Send(m.Value.Item2, m.Key, m.Value.Item1);
			}
		}

		// To the collider's object and, for a collider on a child of its Rigidbody, to the Rigidbody's object too.
		static void Send(Collider self, string message, Collider other)
		{
			GameObject go = self.m_GameObject;
			if (go == null || go.m_Destroyed || !go.activeInHierarchy) return;
			go.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != go) body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}
	}
}
