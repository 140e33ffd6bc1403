using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Combines renderers that share a material into one object each.
/// </summary>
public class CombineMeshesManager
{
	/// <summary>
	/// Makes the object a combined mesh of the material is drawn with, under parent.
	/// </summary>
	public delegate GameObject CombinedMeshObjectMaker(Material material, Transform parent);

	private Transform combinedMeshRoot;

	public Transform CombinedMeshRootTransform
	{
		get { return combinedMeshRoot; }
	}

	/// <summary>
	/// One combined object per group, under a root in the curved world (or at the top); renderers
	/// is left holding the combined sources.
	/// </summary>
	public void CombineDuplicateMeshAgents(Dictionary<int, List<int>> groups, ref MeshRenderer[] renderers, CombinedMeshObjectMaker makeObject, CurvedWorldTransform curvedWorld)
	{
		combinedMeshRoot = new GameObject("CombinedMeshes").transform;
		if (curvedWorld != null)
			combinedMeshRoot.parent = curvedWorld.transform;
		List<MeshRenderer> sources = new List<MeshRenderer>();
		foreach (List<int> group in groups.Values)
		{
			makeObject(renderers[group[0]].material, combinedMeshRoot);
			foreach (int index in group)
				sources.Add(renderers[index]);
		}
		renderers = sources.ToArray();
	}
}
