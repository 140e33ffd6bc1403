// Stand-in for the NGUI library's RealTime: the engine's unscaled clock. Not NGUI.
using UnityEngine;

public static class RealTime
{
	public static float time
	{
		get { return Time.realtimeSinceStartup; }
	}

	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}
