/// <summary>
/// Selection modes; MultipleIntervalSelection is zero and so the default.
/// </summary>
public enum ListSelectionMode
{
	MultipleIntervalSelection,
	SingleIntervalSelection,
	SingleSelection
}
