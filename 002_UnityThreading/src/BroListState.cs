

/// <summary>
/// States of a Bro list; None is zero and so the default.
/// </summary>
public enum BroListState
{
	None,
	Initialized,
	Loading,
	Loaded
}
