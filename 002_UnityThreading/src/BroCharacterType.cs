/// <summary>
/// Character types; None is zero and so the default value.
/// </summary>
public enum BroCharacterType
{
	None,
	Percy,
	Francis,
}
