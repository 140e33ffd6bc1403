/// <summary>
/// A change to the bro list.
/// </summary>
public class BroListEvent
{
}
