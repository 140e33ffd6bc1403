using UnityEngine;

/// <summary>
/// Finds objects in the interface's transform hierarchy by name.
/// </summary>
public static class NGUITransformUtils
{
	/// <summary>
	/// The first transform below root with the name, searched depth first.
	/// </summary>
	public static Transform FindChildTransform(Transform root, string name)
	{
		foreach (Transform child in root)
		{
			if (child.name == name)
				return child;
			Transform found = FindChildTransform(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	public static T FindChild<T>(Transform root, string name) where T : Component
	{
		Transform child = FindChildTransform(root, name);
		return child != null ? child.GetComponent<T>() : null;
	}
}
