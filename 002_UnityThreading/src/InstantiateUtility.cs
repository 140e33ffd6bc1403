using UnityEngine;

public static class InstantiateUtility
{
	/// <summary>
	/// A new instance of the prefab.
	/// </summary>
	public static Object Instantiate(GameObject prefab)
	{
		return Object.Instantiate(prefab);
	}
}
