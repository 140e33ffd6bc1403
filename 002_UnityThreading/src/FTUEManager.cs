using System.Collections.Generic;

/// <summary>
/// Runs the first-time user experience while it is in the scene.
/// </summary>
public class FTUEManager : SingletonMonoBehavior<FTUEManager>
{
	private static HashSet<string> completedSteps = new HashSet<string>();

	public static void ClearFtueCompletionData()
	{
		completedSteps.Clear();
	}
}
