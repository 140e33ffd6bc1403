using UnityEngine;

/// <summary>
/// Editor drawing helpers for OnDrawGizmos.
/// </summary>
public static class GizmoHelper
{
	/// <summary>
	/// A solid sphere, or a wire one drawn as three circles of the given number of segments.
	/// </summary>
	public static void DrawSphere(Vector3 center, float radius, bool wire, int segments, Color color)
	{
		Gizmos.color = color;
		if (!wire)
		{
			Gizmos.DrawSphere(center, radius);
			return;
		}
		for (int i = 0; i < segments; i++)
		{
			float a0 = 2.0f * Mathf.PI * i / segments, a1 = 2.0f * Mathf.PI * (i + 1) / segments;
			Gizmos.DrawLine(center + radius * new Vector3(Mathf.Cos(a0), Mathf.Sin(a0), 0.0f), center + radius * new Vector3(Mathf.Cos(a1), Mathf.Sin(a1), 0.0f));
			Gizmos.DrawLine(center + radius * new Vector3(Mathf.Cos(a0), 0.0f, Mathf.Sin(a0)), center + radius * new Vector3(Mathf.Cos(a1), 0.0f, Mathf.Sin(a1)));
			Gizmos.DrawLine(center + radius * new Vector3(0.0f, Mathf.Cos(a0), Mathf.Sin(a0)), center + radius * new Vector3(0.0f, Mathf.Cos(a1), Mathf.Sin(a1)));
		}
	}
}
