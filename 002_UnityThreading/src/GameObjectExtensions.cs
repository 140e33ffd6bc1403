using UnityEngine;

/// <summary>
/// Component lookups on GameObjects and Transforms.
/// </summary>
public static class GameObjectExtensions
{
	public static bool HasComponent<T>(this GameObject gameObject) where T : Component
	{
		return gameObject.GetComponent<T>() != null;
	}

	/// <summary>
	/// The component on this object or on the nearest object above it that has one.
	/// </summary>
	public static T FindOwningComponent<T>(this GameObject gameObject) where T : Component
	{
		for (Transform t = gameObject.transform; t != null; t = t.parent)
		{
			T component = t.GetComponent<T>();
			if (component != null)
				return component;
		}
		return null;
	}

	/// <summary>
	/// The component on this object or on an active object below it.
	/// </summary>
	public static T FindComponent<T>(this GameObject gameObject) where T : Component
	{
		return gameObject.GetComponentInChildren<T>();
	}

	/// <summary>
	/// The component on the nearest object above this one that has it.
	/// </summary>
	public static T FindAncestor<T>(this GameObject gameObject) where T : Component
	{
		Transform parent = gameObject.transform.parent;
		return parent != null ? parent.gameObject.FindOwningComponent<T>() : null;
	}

	/// <summary>
	/// The component, with an error logged when the object has none.
	/// </summary>
	public static T GetSafeComponent<T>(this GameObject gameObject, string description) where T : Component
	{
		T component = gameObject.GetComponent<T>();
		if (component == null)
			Debug.LogError("Missing component " + typeof(T).Name + " (" + description + ") on " + gameObject.name);
		return component;
	}

	/// <summary>
	/// The component on this object or on an active object below it.
	/// </summary>
	public static T GetChildComponent<T>(this Transform transform) where T : Component
	{
		return transform.GetComponentInChildren<T>();
	}
}
