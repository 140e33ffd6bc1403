using UnityEngine;

/// <summary>
/// Debug logging with the object it concerns.
/// </summary>
public static class DebugUtils
{
	public static void LogWarning(Object context, string message)
	{
		Debug.LogWarning(context.name + ": " + message);
	}
}
