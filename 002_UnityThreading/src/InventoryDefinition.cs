/// <summary>
/// Where an inventory item's object is found.
/// </summary>
public class InventoryDefinition
{
	public string bundleName;
	public string itemObjectName;

	/// <summary>
	/// The bundle's name under the folder of its bundle type.
	/// </summary>
	public string FullBundleName(Loader.BundleType bundleType)
	{
		return bundleType.ToString().ToLowerInvariant() + "/" + bundleName;
	}
}
