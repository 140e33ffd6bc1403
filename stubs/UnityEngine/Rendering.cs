// Stand-in for the Unity engine's rendering, physics and effects components: plain components that
// keep what is set on them and draw nothing. Not the engine.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
	}

	public class ParticleSystem : Component
	{
	}

	public class Animation : Behaviour
	{
	}

	/// <summary>
	/// Editor drawing; nothing is drawn.
	/// </summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}
}
