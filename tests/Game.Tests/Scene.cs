using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a loaded scene holds them: the component's serialized fields are set before
/// its object wakes.
/// </summary>
static class Scene
{
	public static T Place<T>(string name, Action<T> setFields = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		if (setFields != null)
			setFields(component);
		go.SetActive(true);
		return component;
	}

	public static object Field(object target, string name)
	{
		Type type = target as Type ?? target.GetType();
		for (; type != null; type = type.BaseType)
		{
			var field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (field != null)
				return field.GetValue(target is Type ? null : target);
		}
		throw new MissingFieldException(name);
	}
}
