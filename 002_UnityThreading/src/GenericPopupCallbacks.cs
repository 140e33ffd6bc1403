/// <summary>
/// The callbacks the generic popups use.
/// </summary>
public static class GenericPopupCallbacks
{
	/// <summary>
	/// The answer to the erase-profile popup: the stored profile is cleared.
	/// </summary>
	public static void ResetProfileCallback(int id)
	{
		StorageManager.Instance.permProfile.Clear();
	}
}
