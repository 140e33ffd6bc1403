using ProjectorTools;
using UnityEngine;

/// <summary>
/// The render textures, material and components the environment projector works with.
/// </summary>
public partial class EnvironmentProjector
{
	/// <summary>
	/// The texture, made anew when it is missing or of another size.
	/// </summary>
	private RenderTexture UpdateRenderTexture(RenderTexture texture, int size)
	{
		if (texture != null && texture.width == size)
			return texture;
		if (texture != null)
			Destroy(texture);
		RenderTexture made = new RenderTexture(size, size, 16, RenderTextureFormat.ARGB32);
		made.isPowerOfTwo = true;
		return made;
	}

	/// <summary>
	/// The projector draws decals and, with full shadows, the shadow map too.
	/// </summary>
	private void UpdateProjectorMaterial()
	{
		if (m_ProjectorMat != null)
			Destroy(m_ProjectorMat);
		m_ProjectorMat = m_fullShadows
			? MaterialMaker.LoadMaterialFromContentString(PROJECTOR_MAT_DECAL_SHADOW_PATH, PROJECTOR_MAT_DECAL_SHADOW_CONTENT)
			: MaterialMaker.LoadMaterialFromContentString(PROJECTOR_MAT_DECAL_ONLY_PATH, PROJECTOR_MAT_DECAL_ONLY_CONTENT);
		m_Projector.material = m_ProjectorMat;
	}

	/// <summary>
	/// The camera renders the decal casters.
	/// </summary>
	private void UpdateComponents()
	{
		m_Camera.cullingMask = decalCasterLayer;
	}
}
