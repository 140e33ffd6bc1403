using UnityEngine;

/// <summary>
/// Renderer texture atlas manager class.  
/// Combines similar renderer textures into atlas/es to minimize rendering process change overhead.
/// 
/// * Known Issues:
/// - After atlas operation, lost reference causes apparent memory leak. This impacts Awake(), Start() operations.
/// </summary>
public class AtlasManager : MonoBehaviour 
{
	/// <summary>
	/// Four types, one for each public atlas material below.
	/// </summary>
	public enum AtlasType
	{
		DIFFUSE = 0,
		ADDITIVE = 1,
		ALPHA_BLENDED = 2,
		UNLIT = 3,
	}
	
	public Material		diffuseAtlasMaterial;
	public Material		additiveAtlasMaterial;
	public Material		alphaBlendedAtlasMaterial;
	public Material		unlitAtlasMaterial;

	public int			debugCloneCount;
	
	private	int			numAtlasTypes;			// diffuse, additive, alphaBlended, unlit
	
	private	Material[]	atlasMaterial;
	private	Texture2D[]	atlasTexture;
	
	private	bool		atlasted;

	// Use this for initialization
	void Awake () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Input is read before the build, so a press seen this frame reaches the same frame's
		// build.
		UpdateInput();
		
		BuildAtlas();
	}
	
	public void BuildAtlas() 
	{
	}
	
	public void ResetAtlas() 
	{
	}

	void UpdateInput() 
	{
		// GetButtonDown is true only on the frame the button goes down, not while it is held.
		if (Input.GetButtonDown("Jump")) 
		{
		}
	}
}
