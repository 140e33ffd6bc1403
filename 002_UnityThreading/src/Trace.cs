using UnityEngine;

/// <summary>
/// Reports of things that should not happen.
/// </summary>
public static class Trace
{
	public static void Breakpoint(string message)
	{
		Debug.LogError(message);
	}

	public static void Warning(params string[] parts)
	{
		Debug.LogWarning(string.Join(" ", parts));
	}
}
