using System.Reflection;
using UnityEngine;

public static class GameObjectUtilities
{
	/// <summary>
	/// Sets the named field or property of every T on root and the active objects below it.
	/// </summary>
	public static void SetComponentOnAllActiveHeirarchyBelow<T>(GameObject root, string memberName, object value) where T : Component
	{
		foreach (T component in root.GetComponentsInChildren<T>())
		{
			FieldInfo field = typeof(T).GetField(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field != null)
				field.SetValue(component, value);
			else
				typeof(T).GetProperty(memberName).SetValue(component, value, null);
		}
	}
}
