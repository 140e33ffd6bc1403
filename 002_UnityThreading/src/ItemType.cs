/// <summary>
/// The kinds of inventory item.
/// </summary>
public enum ItemType
{
	GUN,
	MULTI_GUN
}
