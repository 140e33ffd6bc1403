// Stand-in for the Unity engine's navigation: a flat nav mesh on the ground plane (y = 0) that
// covers the whole world. Agents keep their destination and path; nothing moves them. Not the
// engine.
namespace UnityEngine
{
	public enum ObstacleAvoidanceType
	{
		NoObstacleAvoidance = 0,
		HighQualityObstacleAvoidance = 4
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
	}

	public class NavMeshPath
	{
		public Vector3 target { get; internal set; }
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		/// <summary>
		/// The nearest point of the ground plane, when it lies within maxDistance.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
			return System.Math.Abs(sourcePosition.y) <= maxDistance;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		NavMeshPath agentPath = new NavMeshPath();

		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public float speed { get; set; } = 3.5f;
		public Vector3 desiredVelocity { get; set; }

		/// <summary>
		/// On the mesh when enabled and standing on the ground plane.
		/// </summary>
		public bool isOnNavMesh
		{
			get { return enabled && System.Math.Abs(transform.position.y) < 0.01f; }
		}

		public Vector3 destination
		{
			get { return agentPath.target; }
			set { agentPath = new NavMeshPath { target = value }; }
		}

		public NavMeshPath path
		{
			get { return agentPath; }
		}

		public bool SetPath(NavMeshPath path)
		{
			agentPath = path;
			return true;
		}

		/// <summary>
		/// Clears the path: the agent's destination is where it stands.
		/// </summary>
		public void ResetPath()
		{
			agentPath = new NavMeshPath { target = transform.position };
		}
	}

	public class OffMeshLink : Behaviour
	{
		public Transform startTransform { get; set; }
		public Transform endTransform { get; set; }
	}
}
