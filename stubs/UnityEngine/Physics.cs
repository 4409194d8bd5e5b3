// A stand-in for the Unity engine: box colliders, ray casts and collisions between overlapping colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		/// <summary>The world box's lower and upper corners; rotation is not taken into account.</summary>
		internal abstract void Bounds(out Vector3 min, out Vector3 max);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			Vector3 c = transform.position + Vector3.Scale(center, s), h = Vector3.Scale(size, s) / 2;
			min = c - h;
			max = c + h;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject o in Engine.Live())
				if (o.collider != null) list.Add(o.collider);
			return list;
		}

		/// <summary>The nearest collider that the ray enters, ahead of its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// A ray that starts inside a box hits it at distance 0 here, while Unity's Raycast
			// ignores colliders that contain the origin. Distance is measured in multiples of the
			// direction's length.
			hit = new RaycastHit();
			hit.distance = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				float near = 0, far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (d[i] == 0)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
				{
					hit.distance = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}

		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		/// <summary>Sends OnCollisionEnter to both objects of each pair of colliders that begins to overlap.</summary>
		internal static void Collide()
		{
			// Any two overlapping colliders collide here, with no Rigidbody needed as Unity
			// requires. Only entry is reported, never stay or exit.
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			Vector3[] min = new Vector3[all.Count], max = new Vector3[all.Count];
			for (int i = 0; i < all.Count; i++) all[i].Bounds(out min[i], out max[i]);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					if (min[i].x > max[j].x || min[j].x > max[i].x || min[i].y > max[j].y || min[j].y > max[i].y || min[i].z > max[j].z || min[j].z > max[i].z)
						continue;
					touching.Add((all[i], all[j]));
					if (_touching.Contains((all[i], all[j]))) continue;
					Enter(all[i], all[j]);
					Enter(all[j], all[i]);
				}
			_touching = touching;
		}

		static void Enter(Collider self, Collider other)
		{
			Collision collision = new Collision();
			collision.gameObject = other.gameObject;
			foreach (Component c in self.gameObject._components.ToArray()) Engine.Send(c, "OnCollisionEnter", collision);
		}
	}
}
