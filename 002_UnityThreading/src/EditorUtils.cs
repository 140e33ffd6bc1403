using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tools applied to a scene's objects when it is baked.
/// </summary>
public static class EditorUtils
{
	/// <summary>
	/// What a tool pass works on.
	/// </summary>
	public enum ToolPasses
	{
		Objects,
		Components
	}

	/// <summary>
	/// Enables or disables the renderers at or below root.
	/// </summary>
	public static void ApplyRendererTool(GameObject root, bool enableState, bool includeInactive, List<int> passes)
	{
		foreach (Renderer renderer in root.GetComponentsInChildren<Renderer>())
			renderer.enabled = enableState;
	}
}
