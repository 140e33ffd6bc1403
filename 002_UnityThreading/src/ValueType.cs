
/// <summary>
/// Four value kinds: soft currency, hard currency, XP and item.
/// </summary>
public enum ValueType {
	SoftCurrency,
	HardCurrency,
	XP,
	Item
}
