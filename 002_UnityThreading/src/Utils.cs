using UnityEngine;

/// <summary>
/// Small helpers over the engine.
/// </summary>
public static class Utils
{
	public static void SetCursorVisible(bool visible)
	{
		Cursor.visible = visible;
	}

	/// <summary>
	/// Activates or deactivates every child of the object.
	/// </summary>
	public static void SetChildrenActive(GameObject parent, bool active)
	{
		foreach (Transform child in parent.transform)
			child.gameObject.SetActive(active);
	}

	public static T FindComponentInSelfOrParent<T>(Transform transform) where T : Component
	{
		return transform.gameObject.FindOwningComponent<T>();
	}
}
