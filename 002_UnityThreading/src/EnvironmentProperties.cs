using UnityEngine;
using System.Collections.Generic;

/*
 * ENVIRONMENT PROPERTIES CONTROLLER
 * ---------------------------------
 *  This controller should overlay your Environment PREFAB
 * 
 *  NonPlayableTerrain is the terrain(s) that the player cannot actually land on, ie space clouds, etc. This is optional, as you can
 *  have these terriains within the normal SafeTerrain objects array
 * NonPlayableGroup is the group of objects that are for the NonPlayableTerrain - they will not be hidden when time of day changes.
 * 
 *  AmbientGroup is the group of objects that will be toggable based on time of day. This is not for objects that will always be lit,
 *  such as ST Background backdrops. 
 * 
 * Material group is the list of materials and their colors that will be modified by TOD changes
 */
[AddComponentMenu("Scripts/Environment/EnvironmentProperties")]
public partial class EnvironmentProperties : MonoBehaviour
{
	[System.Serializable]
	public class EnvTerrainDetails
	{
		public EnvironmentManager.TerrainType terrainType;
		public TerrainDetails terrainDetails;
	};
	
	public GameObject[] nonPlayableGroup;
	public GameObject[] ambientGroup;
	public Material[] materialGroup;
	
	public EnvTerrainDetails[] environmentDetails;

	#region hidden serialized fields

	[HideInInspector]
	public GameObject[] combinedMeshObjects;
	[HideInInspector]
	public MeshRenderer[] childMeshRenderers;

	#endregion

	private void Awake()
	{
		if ( false == Application.isEditor )
		{
			// first create combined meshes with shared materials, since it can currently deactivate renderers
			CreateSharedMaterialCombinedMeshes();

			// destroy unnecessary component(s)
			DestroyComponent( this );
			DestroyComponent( GetComponent<TideAnimator>() );
			DestroySharedMaterialSourceRenderers();
		}
	}

	public void CreateSharedMaterialCombinedMeshes()
	{
		if ( combinedMeshObjects == null )
		{
			// collect multipass children
			List<GameObject> meshChildren = TransformUtils.FindChildrenWithComponent<MeshRenderer>( gameObject, null );
			if ( null == meshChildren )
				return;

			// find duplicate components
			Dictionary<int, List<int>> duplicateComponents = TransformUtils.FindComponentsRelatedBySharedMaterials<MeshRenderer>( meshChildren, ref childMeshRenderers,
																												   1, //  1 pass
																												   true ); // ignore geometric transforms
			if ( null == duplicateComponents )
				return;

			// create manager to create combined meshes from those duplicates; provide mapping function
			CombineMeshesManager manager = new CombineMeshesManager();
			manager.CombineDuplicateMeshAgents( duplicateComponents, ref childMeshRenderers, new_combined_mesh_object, GetComponent<CurvedWorldTransform>() );

			// then create array out of combined meshes transform parent
			Transform combinedMeshRoot = manager.CombinedMeshRootTransform;
			if ( null != combinedMeshRoot )
			{
				combinedMeshObjects = new GameObject[combinedMeshRoot.childCount];
				for ( int child = 0; child < combinedMeshObjects.Length; ++child )
					combinedMeshObjects[child] = combinedMeshRoot.GetChild( child ).gameObject;

#if DEBUG
				// show how many combined meshes there are, without consuming too much memory
				Debug.Log( "Combined mesh objects created at runtime: "+ combinedMeshObjects.Length,  combinedMeshRoot.gameObject );
#endif // DEBUG
			}
		}
	}

	public void ToggleSharedMaterialSourceRenderers( bool enableState )
	{
		List<int> OBJECT_COMPONENT = new List<int>{ (int)EditorUtils.ToolPasses.Objects, (int)EditorUtils.ToolPasses.Components };
		// toggle renderers to enableState
		EditorUtils.ApplyRendererTool( gameObject, enableState, false, OBJECT_COMPONENT );
	}

	public void DestroySharedMaterialSourceRenderers()
	{
		if ( childMeshRenderers != null )
		{
			// shared material meshes
			foreach ( MeshRenderer renderer in childMeshRenderers )
				Destroy( renderer.GetComponent<MeshFilter>() );
			childMeshRenderers = null;
		}
	}

	private void DestroyComponent( Component comp )
	{
		if ( comp != null )
		{
			Destroy( comp );
		}
	}

	public static void OnSceneBake()
	{
		GameObject[] gameObjects = FindObjectsOfType( typeof( GameObject ) ) as GameObject[];
		foreach ( GameObject gameObject in gameObjects )
		{
			EnvironmentProperties properties = gameObject.GetComponent<EnvironmentProperties>();
			if ( properties != null )
			{
				properties.CreateSharedMaterialCombinedMeshes();
				properties.ToggleSharedMaterialSourceRenderers( false );
			}
		}
	}
}
