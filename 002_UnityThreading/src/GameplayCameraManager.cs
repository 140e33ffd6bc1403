/// <summary>
/// Chooses how the gameplay camera follows its target.
/// </summary>
public class GameplayCameraManager
{
	public enum GameplayCameraType
	{
	}
}
