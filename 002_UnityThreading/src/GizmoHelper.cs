using UnityEngine;

/// <summary>
/// Editor drawing helpers for OnDrawGizmos.
/// </summary>
public static class GizmoHelper
{
	/// <summary>
	/// The scene view's mouse is over the object: never in the player, which has no scene view.
	/// </summary>
	public static bool IsMouseOverObject(GameObject target, bool includeChildren)
	{
		return false;
	}

	/// <summary>
	/// Sets the gizmo colour flashing between two colours, rate times a second.
	/// </summary>
	public static void FlashGizmo(string label, Color colorA, Color colorB, float rate)
	{
		Gizmos.color = Color.Lerp(colorA, colorB, (Mathf.Sin(Time.time * rate * 2.0f * Mathf.PI) + 1.0f) * 0.5f);
	}

	public static void DrawSphere(Vector3 center, float radius, bool wire, int segments, Color color)
	{
		Gizmos.color = color;
		DrawSphere(center, radius, wire, segments);
	}

	/// <summary>
	/// A solid sphere, or a wire one drawn as three circles of the given number of segments, in
	/// the current gizmo colour.
	/// </summary>
	public static void DrawSphere(Vector3 center, float radius, bool wire, int segments)
	{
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
