/// <summary>
/// Keeps the player's list of bros.
/// </summary>
public class BroListManager
{
}
