// Stand-in for the Unity engine's rendering and effects components: plain components that keep
// what is set on them and draw nothing. Cameras do their real projection maths. Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] rendererMaterials = { new Material("") };

		public bool enabled { get; set; } = true;

		/// <summary>
		/// The renderer's own first material.
		/// </summary>
		public Material material
		{
			get { return rendererMaterials[0]; }
			set { rendererMaterials[0] = value; }
		}

		public Material[] materials
		{
			get { return rendererMaterials; }
			set { rendererMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class ParticleRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		/// <summary>
		/// Not Unity's: what the host reads back of the line.
		/// </summary>
		public Vector3 GetPosition(int index)
		{
			Vector3 position;
			positions.TryGetValue(index, out position);
			return position;
		}
	}

	public class MeshFilter : Component
	{
		Mesh filterMesh;

		public Mesh mesh
		{
			get
			{
				if (filterMesh == null)
					filterMesh = new Mesh();
				return filterMesh;
			}
			set { filterMesh = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	/// <summary>
	/// Particles are counted, not simulated.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float emissionRate { get; set; }
		public int maxParticles { get; set; } = 1000;

		/// <summary>
		/// Not Unity's: how many particles Emit has made.
		/// </summary>
		public int emittedCount { get; private set; }

		public void Emit(int count)
		{
			emittedCount += count;
		}
	}

	/// <summary>
	/// Knows which clip it was last told to play.
	/// </summary>
	public class Animation : Behaviour
	{
		public string playingClip { get; private set; }

		public bool Play(string animation)
		{
			playingClip = animation;
			return true;
		}
	}

	public class Projector : Behaviour
	{
		public Material material { get; set; }
		public float orthographicSize { get; set; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public Color backgroundColor { get; set; }
		public int cullingMask { get; set; } = -1;

		/// <summary>
		/// The enabled camera tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Camera camera in Object.FindObjectsOfType(typeof(Camera)))
					if (camera.enabled && camera.gameObject.tag == "MainCamera")
						return camera;
				return null;
			}
		}

		float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		/// <summary>
		/// A point in viewport space (0..1, z the distance in front of the camera) in the world.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographic ? orthographicSize : position.z * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((position.x * 2f - 1f) * halfHeight * aspect, (position.y * 2f - 1f) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>
		/// The ray from the near plane through the viewport point.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
			return new Ray(near, far - near);
		}

		public bool RenderToCubemap(RenderTexture cubemap, int faceMask)
		{
			cubemap.renderedFaces |= faceMask;
			return true;
		}
	}

	public static class GeometryUtility
	{
		/// <summary>
		/// The six planes of the camera's view volume, facing inwards: left, right, bottom, top,
		/// near, far.
		/// </summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 position = camera.transform.position;
			Vector3 forward = camera.transform.forward;
			Vector3 nearCenter = camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, camera.nearClipPlane));
			Vector3 farCenter = camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, camera.farClipPlane));
			Vector3[] corner = new Vector3[4];
			for (int i = 0; i < 4; i++)
				corner[i] = camera.ViewportToWorldPoint(new Vector3(i % 2, i / 2, camera.farClipPlane));
			return new[]
			{
				PlaneThrough(position, corner[2], corner[0], nearCenter, camera),
				PlaneThrough(position, corner[1], corner[3], nearCenter, camera),
				PlaneThrough(position, corner[0], corner[1], nearCenter, camera),
				PlaneThrough(position, corner[3], corner[2], nearCenter, camera),
				new Plane(forward, nearCenter),
				new Plane(-forward, farCenter)
			};
		}

		static Plane PlaneThrough(Vector3 apex, Vector3 a, Vector3 b, Vector3 inside, Camera camera)
		{
			if (camera.orthographic)
				apex = a - camera.transform.forward;
			Plane plane = new Plane(Vector3.Cross(a - apex, b - apex), apex);
			return plane.GetDistanceToPoint(inside) < 0f ? new Plane(-plane.normal, apex) : plane;
		}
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
