using System.Collections.Generic;

/// <summary>
/// The player's stored data: the permanent profile and the data saved under each tag.
/// </summary>
public class StorageManager : SingletonClass<StorageManager>
{
	private static bool sessionActive;

	public Dictionary<string, object> permProfile = new Dictionary<string, object>();

	private Dictionary<string, object> data = new Dictionary<string, object>();

	/// <summary>
	/// The id under which the active data of the tag is stored.
	/// </summary>
	public string GetActiveTagID(string tag)
	{
		return tag;
	}

	public object GetData(string id)
	{
		object value;
		return data.TryGetValue(id, out value) ? value : null;
	}

	public static void EndSession()
	{
		sessionActive = false;
	}
}
