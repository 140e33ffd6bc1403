/// <summary>
/// A modification to an actor's performance, for a duration.
/// </summary>
public class PerformanceModification
{
	public float DurationSecs;
	public float DurationTimer;
}
