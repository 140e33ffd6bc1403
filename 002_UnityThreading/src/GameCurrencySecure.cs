/// <summary>
/// Currency amounts kept by the player data.
/// </summary>
public class GameCurrencySecure
{
}
