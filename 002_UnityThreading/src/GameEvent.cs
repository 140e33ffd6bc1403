/// <summary>
/// A game event in a mission, with the mission's time.
/// </summary>
public class GameEvent : SingletonMonoBehavior<GameEvent>
{
	public float totalTime;
}
