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

	/// <summary>
	/// A copy of a live instance.
	/// </summary>
	public static Object Clone(GameObject instance)
	{
		return Object.Instantiate(instance);
	}
}
