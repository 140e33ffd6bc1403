using UnityEngine;

/// <summary>
/// The resolution the player's screen runs at.
/// </summary>
public static class ScreenResolutions
{
	public static int ScreenWidth
	{
		get { return Screen.currentResolution.width; }
	}

	public static int ScreenHeight
	{
		get { return Screen.currentResolution.height; }
	}
}
