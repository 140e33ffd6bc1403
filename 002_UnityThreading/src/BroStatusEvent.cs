/// <summary>
/// A change to a bro's status.
/// </summary>
public class BroStatusEvent
{
}
