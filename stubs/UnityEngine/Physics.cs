// Stand-in for Unity's physics, plain: rigidbodies move by their velocity (no gravity, no collision
// response), overlapping colliders raise collision and trigger messages, rays and spheres are cast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		[NonSerialized] public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = (transform.position - explosionPosition).magnitude;
			float falloff = explosionRadius > 0 ? 1 - distance / explosionRadius : 1;
			Vector3 direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			if (falloff > 0) AddForce(direction * explosionForce * falloff);
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 center;

		/// <summary>
		/// The center offset is scaled but not turned by the rotation, unlike Unity, where a
		/// collider's center turns with the transform.
		/// </summary>
		internal Vector3 Center { get { return transform.position + Vector3.Scale(transform.lossyScale, center); } }
		internal Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parentT) { Rigidbody r = t.gameObject.rigidbody; if (r) return r; } return null; }
		}
		internal abstract bool Overlaps(Collider other);
		internal abstract bool RayHit(Ray ray, float inflate, out float distance, out Vector3 normal);
		internal abstract Vector3 ClosestPoint(Vector3 p);
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 d = p - Center;
			return d.magnitude <= WorldRadius ? p : Center + d.normalized * WorldRadius;
		}
		internal override bool Overlaps(Collider other)
		{
			if (other is SphereCollider s) return (s.Center - Center).magnitude < WorldRadius + s.WorldRadius;
			return (other.ClosestPoint(Center) - Center).magnitude < WorldRadius;
		}
		internal override bool RayHit(Ray ray, float inflate, out float distance, out Vector3 normal)
		{
			float r = WorldRadius + inflate;
			Vector3 oc = ray.origin - Center;
			float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - r * r, disc = b * b - c;
			distance = -b - (float)Math.Sqrt(Math.Max(disc, 0));
			normal = (ray.GetPoint(distance) - Center).normalized;
			return disc >= 0 && c > 0 && distance >= 0;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
		/// <summary>
		/// The box stays aligned to the world axes whatever the transform's rotation, here and in
		/// Overlaps and RayHit, whereas Unity's BoxCollider turns with the transform.
		/// </summary>
		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 c = Center, h = Half;
			return new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
		}
		internal override bool Overlaps(Collider other)
		{
			if (other is BoxCollider b)
			{
				Vector3 d = b.Center - Center, h = Half + b.Half;
				return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
			}
			return other.Overlaps(this);
		}
		internal override bool RayHit(Ray ray, float inflate, out float distance, out Vector3 normal)
		{
			// For a sphere cast the box is grown by the radius on every axis into a
			// square-cornered box, so near edges and corners a hit comes sooner than in Unity,
			// which sweeps the round sphere.
			Vector3 c = Center, h = Half + Vector3.one * inflate;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			normal = Vector3.zero; distance = 0;
			float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] e = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (Math.Abs(o[i]) >= e[i]) return false; continue; }
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > near)
				{
					near = t1;
					float[] n = new float[3];
					n[i] = d[i] > 0 ? -1 : 1;
					normal = new Vector3(n[0], n[1], n[2]);
				}
				far = Math.Min(far, t2);
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { ignored.Clear(); touching.Clear(); }

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		static Collider[] Live() { return Engine.Components<Collider>().Where(c => c.enabled).ToArray(); }

		/// <summary>One fixed step: move the rigidbodies, then send the contacts that began or ended.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.Components<Rigidbody>()) r.transform.position += r.velocity * dt;
			Collider[] all = Live();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((!ra && !rb) || (ra && ra == rb) || ignored.Contains((a, b))) continue;
					if (a.Overlaps(b)) now.Add((a, b));
				}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			// Only Enter and Exit are sent; the Stay messages Unity sends on every step while
			// contact lasts never come.
			foreach ((Collider a, Collider b) in now.Where(p => !before.Contains(p))) Contact(a, b, "Enter");
			foreach ((Collider a, Collider b) in before.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) Contact(a, b, "Exit");
		}

		static void Contact(Collider a, Collider b, string phase)
		{
			if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
				return;
			}
			a.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
		}

		static bool Cast(Ray ray, float radius, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.RayHit(ray, radius, out float d, out Vector3 n) && d <= maxDistance && d < hit.distance)
					hit = new RaycastHit { distance = d, normal = n, collider = c, point = c.ClosestPoint(ray.GetPoint(d)) };
			}
			return hit.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Cast(ray, 0, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(new Ray(origin, direction), 0, out hitInfo, maxDistance, layerMask);
		}
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(new Ray(origin, direction), radius, out hitInfo, maxDistance, layerMask);
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (c.ClosestPoint(position) - position).magnitude < radius).ToArray();
		}
	}
}
