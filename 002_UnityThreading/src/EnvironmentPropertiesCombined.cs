using UnityEngine;

/// <summary>
/// The objects that hold combined meshes.
/// </summary>
public partial class EnvironmentProperties
{
	/// <summary>
	/// A mesh object drawn with the material, under parent.
	/// </summary>
	private GameObject new_combined_mesh_object(Material material, Transform parent)
	{
		GameObject combined = new GameObject("Combined " + material.name);
		combined.transform.parent = parent;
		combined.AddComponent<MeshFilter>();
		combined.AddComponent<MeshRenderer>().material = material;
		return combined;
	}
}
