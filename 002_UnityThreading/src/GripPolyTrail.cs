/*
 * Requires a MeshRenderer and a MeshFilter. It takes the filter's mesh on Start and empties that
 * mesh in every LateUpdate.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
[AddComponentMenu("Framework/GripPolyTrail")]
public class GripPolyTrail : MonoBehaviour 
{
	public Transform[] AttachPoint;
	public float TrailTime = 0.1f;
	public float DistanceBetweenVerts = 0.25f;
	public bool ShouldAddSections = false;
	
	private Mesh mesh;
	
	private void Start()
	{
		// ensure that there is a mesh filter
		if( this.GetComponent<MeshFilter>() == null )
			this.gameObject.AddComponent<MeshFilter>();
		
		// In Unity, reading MeshFilter.mesh gives this object its own instance of the mesh, so
		// Clear does not touch the shared asset.
		MeshFilter meshFilter = ((MeshFilter)GetComponent(typeof(MeshFilter)));
		if( meshFilter == null )
			mesh = null;
		else
			mesh = meshFilter.mesh;
	}
	
	private void LateUpdate()
	{
		// With no mesh taken in Start, LateUpdate does nothing.
		if( mesh == null )
			return;
		
		mesh.Clear();
	}
}
