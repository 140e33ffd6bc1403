/// <summary>
/// The game's logger, writing through the engine's Debug.
/// </summary>
public static class Log
{
	public enum DebugLevel
	{
		DEBUG,
		SUCCESS,
		WARN,
		ERROR
	}

	public static void Debug(object message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void DebugSuccess(object message)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void DebugWarn(object message)
	{
		UnityEngine.Debug.LogWarning(message);
	}

	public static void DebugError(object message)
	{
		UnityEngine.Debug.LogError(message);
	}

	/// <summary>
	/// Logs the message at the given level.
	/// </summary>
	public static void EnableDebug(DebugLevel level, object message)
	{
		switch (level)
		{
		case DebugLevel.SUCCESS:
			DebugSuccess(message);
			break;
		case DebugLevel.WARN:
			DebugWarn(message);
			break;
		case DebugLevel.ERROR:
			DebugError(message);
			break;
		default:
			Debug(message);
			break;
		}
	}
}
