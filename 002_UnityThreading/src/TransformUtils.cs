using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks transform hierarchies.
/// </summary>
public static class TransformUtils
{
	/// <summary>
	/// The children that the inspector shows.
	/// </summary>
	public static List<Transform> GetInspectorVisibleChildren(Transform parent)
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in parent)
			if (child.gameObject.hideFlags == HideFlags.None)
				children.Add(child);
		return children;
	}

	/// <summary>
	/// The objects at or below root that have a T, added to found (a new list when null).
	/// </summary>
	public static List<GameObject> FindChildrenWithComponent<T>(GameObject root, List<GameObject> found) where T : Component
	{
		if (found == null)
			found = new List<GameObject>();
		if (root.GetComponent<T>() != null)
			found.Add(root);
		foreach (Transform child in root.transform)
			FindChildrenWithComponent<T>(child.gameObject, found);
		return found;
	}

	/// <summary>
	/// Groups the indices of the objects' T by shared material: groups of two or more, keyed by
	/// the material's hash, with components set to every object's T; null, and components left
	/// alone, when there are none.
	/// </summary>
	public static Dictionary<int, List<int>> FindComponentsRelatedBySharedMaterials<T>(List<GameObject> objects, ref T[] components, int passes, bool ignoreTransforms) where T : Renderer
	{
		T[] found = new T[objects.Count];
		Dictionary<int, List<int>> byMaterial = new Dictionary<int, List<int>>();
		for (int i = 0; i < objects.Count; i++)
		{
			found[i] = objects[i].GetComponent<T>();
			int key = found[i].material.GetHashCode();
			List<int> group;
			if (!byMaterial.TryGetValue(key, out group))
				byMaterial[key] = group = new List<int>();
			group.Add(i);
		}
		Dictionary<int, List<int>> shared = new Dictionary<int, List<int>>();
		foreach (KeyValuePair<int, List<int>> pair in byMaterial)
			if (pair.Value.Count > 1)
				shared[pair.Key] = pair.Value;
		if (shared.Count == 0)
			return null;
		components = found;
		return shared;
	}
}
