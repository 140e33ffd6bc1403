using UnityEngine;

/// <summary>
/// Questions about the platform the game runs on.
/// </summary>
public static class APIHelper
{
	public static bool IsEditor()
	{
		return Application.isEditor;
	}
}
