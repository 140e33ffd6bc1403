using UnityEngine;

/// <summary>
/// What kind of bundle an object's assets come from.
/// </summary>
public static class AssetInfo
{
	/// <summary>
	/// Guns for an object that manages guns, otherwise items.
	/// </summary>
	public static Loader.BundleType GetBundleType(GameObject owner)
	{
		return owner.GetComponent<GunManager>() != null ? Loader.BundleType.Gun : Loader.BundleType.Item;
	}
}
