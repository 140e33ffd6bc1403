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
	/// One combined object per group, under a root in the curved world (or at the top), whose mesh
	/// holds the group's meshes where they stand; renderers is left holding the combined sources.
	/// </summary>
	public void CombineDuplicateMeshAgents(Dictionary<int, List<int>> groups, ref MeshRenderer[] renderers, CombinedMeshObjectMaker makeObject, CurvedWorldTransform curvedWorld)
	{
		combinedMeshRoot = new GameObject("CombinedMeshes").transform;
		if (curvedWorld != null)
			combinedMeshRoot.parent = curvedWorld.transform;
		List<MeshRenderer> sources = new List<MeshRenderer>();
		foreach (List<int> group in groups.Values)
		{
			Transform combined = makeObject(renderers[group[0]].material, combinedMeshRoot).transform;
			List<Vector3> vertices = new List<Vector3>();
			List<int> triangles = new List<int>();
			foreach (int index in group)
			{
				sources.Add(renderers[index]);
				// Each source's vertices in the combined object's space, its triangles offset past the vertices before it.
				Mesh mesh = renderers[index].GetComponent<MeshFilter>().mesh;
				foreach (int vertex in mesh.triangles)
					triangles.Add(vertices.Count + vertex);
				foreach (Vector3 vertex in mesh.vertices)
					vertices.Add(combined.InverseTransformPoint(renderers[index].transform.TransformPoint(vertex)));
			}
			Mesh combinedMesh = combined.GetComponent<MeshFilter>().mesh;
			combinedMesh.vertices = vertices.ToArray();
			combinedMesh.triangles = triangles.ToArray();
		}
		renderers = sources.ToArray();
	}
}
