// Stand-in for the Unity engine's physics: box colliders whose world bounds are the axis-aligned box
// around the rotated box; overlaps that begin send OnTriggerEnter or OnCollisionEnter; rays hit bounds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool isTrigger;

		internal abstract (Vector3 min, Vector3 max) Bounds();

		internal bool Overlaps(Collider other)
		{
			var (min, max) = Bounds();
			var (otherMin, otherMax) = other.Bounds();
			return Enumerable.Range(0, 3).All(i => min[i] < otherMax[i] && otherMin[i] < max[i]);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size;

		internal override (Vector3 min, Vector3 max) Bounds()
		{
			var rotation = transform.rotation;
			var middle = transform.position + rotation * center;
			var extents = (rotation * new Vector3(size.x / 2, 0, 0)).Abs() + (rotation * new Vector3(0, size.y / 2, 0)).Abs() + (rotation * new Vector3(0, 0, size.z / 2)).Abs();
			return (middle - extents, middle + extents);
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => SceneManager.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();

		/// <summary>
		/// The nearest collider, triggers included, whose bounds the ray enters within maxDistance; one
		/// whose bounds hold the origin is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var nearest = maxDistance;
			foreach (var collider in Colliders())
			{
				var (min, max) = collider.Bounds();
				float enter = 0, exit = nearest;
				var inside = true;
				for (var i = 0; i < 3; i++)
				{
					inside &= min[i] < origin[i] && origin[i] < max[i];
					if (direction[i] == 0)
					{
						exit = min[i] <= origin[i] && origin[i] <= max[i] ? exit : -1;
						continue;
					}
					float near = (min[i] - origin[i]) / direction[i], far = (max[i] - origin[i]) / direction[i];
					enter = Math.Max(enter, Math.Min(near, far));
					exit = Math.Min(exit, Math.Max(near, far));
				}
				if (!inside && enter <= exit)
				{
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// For each pair with a Rigidbody on one side at least, bounds that overlap now and did not last
		/// frame send OnTriggerEnter when either is a trigger, else OnCollisionEnter, to both objects.
		/// </summary>
		internal static void Step()
		{
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
			{
				foreach (var b in colliders)
				{
					if (a == b || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null || !a.Overlaps(b))
					{
						continue;
					}
					now.Add((a, b));
					if (touching.Contains((a, b)))
					{
						continue;
					}
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					}
				}
			}
			touching = now;
		}
	}
}
