using System.Collections.Generic;

/// <summary>
/// Collects the game's analytics data points.
/// </summary>
public static class DataCollectionManager
{
	/// <summary>
	/// When set, a clear keeps the data of the current session.
	/// </summary>
	public static bool partialClear;

	private static List<string> collected = new List<string>();

	public static void Clear()
	{
		collected.Clear();
	}
}
