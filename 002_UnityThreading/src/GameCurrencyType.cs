/// <summary>
/// Currency kinds; Zero has value zero and Invalid is value four.
/// </summary>
public enum GameCurrencyType
{
	Zero, Soft, Hard, Mixed, Invalid
}
