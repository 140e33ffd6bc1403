// Stand-in for the Unity engine's physics queries: rays and spheres tested against the sphere
// colliders of active objects. Nothing is simulated. Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal Vector3 WorldCenter
		{
			get { return transform.TransformPoint(center); }
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }

		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = -5;

		static IEnumerable<SphereCollider> Colliders(int layerMask)
		{
			foreach (SphereCollider collider in Object.FindObjectsOfType(typeof(SphereCollider)))
				if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0)
					yield return collider;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultRaycastLayers);
		}

		/// <summary>
		/// The nearest collider the ray enters within maxDistance; one the origin lies in is hit at 0.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (SphereCollider collider in Colliders(layerMask))
			{
				Vector3 toCenter = collider.WorldCenter - ray.origin;
				float along = Vector3.Dot(toCenter, ray.direction);
				float miss = toCenter.sqrMagnitude - along * along;
				float r = collider.radius;
				if (miss > r * r)
					continue;
				float reach = Mathf.Sqrt(r * r - miss);
				if (along + reach < 0f)
					continue;
				float distance = Mathf.Max(along - reach, 0f);
				if (distance > maxDistance || (found && distance >= hitInfo.distance))
					continue;
				found = true;
				Vector3 point = ray.origin + ray.direction * distance;
				hitInfo = new RaycastHit { collider = collider, point = point, distance = distance, normal = (point - collider.WorldCenter).normalized };
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (SphereCollider collider in Colliders(layerMask))
				if (Vector3.Distance(collider.WorldCenter, position) <= radius + collider.radius)
					found.Add(collider);
			return found.ToArray();
		}
	}

	/// <summary>
	/// A flat terrain at its object's height.
	/// </summary>
	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain
		{
			get { return (Terrain)Object.FindObjectOfType(typeof(Terrain)); }
		}

		/// <summary>
		/// The terrain's height at the point, above the terrain's own position.
		/// </summary>
		public float SampleHeight(Vector3 worldPosition)
		{
			return 0f;
		}
	}
}
