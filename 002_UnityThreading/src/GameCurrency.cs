/// <summary>
/// An amount of one kind of currency.
/// </summary>
public class GameCurrency
{
	public enum Type
	{
		Hard
	}

	public GameCurrency(Type type, int amount)
	{
	}
}
