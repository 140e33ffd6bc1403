/// <summary>
/// A collection of items with its bonus.
/// </summary>
public class CollectionData
{
}
