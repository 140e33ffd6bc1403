/// <summary>
/// Disposes what the scene registered for disposal.
/// </summary>
public static class DisposalManager
{
	private static IDisposableList sceneDisposables = new IDisposableList();

	public static void DisposeScene()
	{
		sceneDisposables.DisposeAll();
	}
}
