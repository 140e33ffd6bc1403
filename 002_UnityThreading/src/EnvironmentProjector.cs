/*
 * Keeps a projector camera and a shadow caster root lined up with a light source, so shadow and
 * decal render textures can be projected onto the scene. Awake fetches the Camera and Projector on
 * cameraProjector and reparents casterRoot under a CurvedWorldTransform if one exists. Start
 * builds the shadow material from embedded ShaderLab text and disables the component on
 * unsupported hardware or without a caster root. It then allocates the shadow map only when a
 * caster layer is set, and the decal map always. Each LateUpdate slides the projector along the
 * light ray level with the main camera and places the caster root castingDistance along that ray.
 */
using ProjectorTools;
using UnityEngine;

[AddComponentMenu("Scripts/Environment/EnvironmentProjector")]
public partial class EnvironmentProjector : MonoBehaviour
{
	public Transform lightSource;
	public GameObject casterRoot;
	public GameObject cameraProjector;

	public LayerMask shadowCasterLayer;
	public LayerMask effectReceiverLayer;
	public LayerMask decalCasterLayer;

	public float castingDistance;
	public float lightness;

	/// <summary>
	/// textureHQSize is the size that both render texture allocations in Start use.
	/// </summary>
	public int textureSize;
	public int textureHQSize;

	private RenderTexture m_Decalmap;
	private RenderTexture m_Shadowmap;

	private Camera m_Camera;
	private Projector m_Projector;

	private Material m_ProjectorMat;

	private Shader m_ShadowShader;
	private Material m_ShadowShaderMat;

	/// <summary>
	/// Set only when a shadow caster layer is configured and the shadow map has been allocated.
	/// </summary>
	private bool m_fullShadows;
	private int m_shadowLayer;

	static readonly string SHADOW_MAT_PATH = "@EnvyShaders@TheEnvironmentProjector@Shadowball";
	/// <summary>
	/// Fixed-function ShaderLab source for the shadow pass, passed to MaterialMaker together with
	/// the path string. It samples _ShadowMap through the _Attenuation matrix and alpha-blends the
	/// result.
	/// </summary>
	static readonly string SHADOW_MAT_CONTENT = "Shader: \"Chair/Projector/Shadowball [beta]\" {" +
												"Properties {" +
												"ShadowMap: RECT { TexGen ObjectLinear}" +
												"Attenuation: RECT { TexGen ObjectLinear}" +
												"}" +	
												"Category {" +
												"Tags { \"RenderType\"=\"ProjectorShadow\" }" +
												"Blend SrcAlpha OneMinusSrcAlpha" +
												"SubShader {" +
												"Pass {" +
												"ZWrite Off" +
												"Offset -1, -1" +
												"Fog { Mode Off }" +
												"ColorMask RGB" +

												"SetTexture [_ShadowMap] {" +
												"combine texture" +
												"matrix [_Attenuation]  " +
												"}" +


												"SetTexture [_] {" +
												"combine texture * previous" +
												"}" +
												"}" +
												"}" +
												"}" +
												"}";
	
	static readonly string PROJECTOR_MAT_DECAL_SHADOW_PATH = "@EnvyShaders@TheEnvironmentProjector@Decal+Shadow";
	/// <summary>
	/// This variant multiplies the shadow map by the decal map and blends with DstColor SrcColor.
	/// That is a doubled multiply, in which 0.5 grey leaves the surface unchanged, darker values
	/// darken it and brighter values brighten it.
	/// </summary>
	static readonly string PROJECTOR_MAT_DECAL_SHADOW_CONTENT = "Shader: \"Chair/Projector/Multiply\" {" +
																"Properties {" +
																"ShadowAlpha: Color (1,1,1,1)" +

																"DecalMap: RECT { TexGen ObjectLinear}" +
																"Attenuation: RECT { TexGen ObjectLinear}" +
																"ShadowMap: RECT { TexGen ObjectLinear}" +
																"}" +
																"Category {" +
																"Tags { \"RenderType\"=\"ProjectorMultiply\" }" +
																"Blend DstColor SrcColor" +
																"ColorMask RGB" +
																"SubShader {" +
																"Pass {" +
																"ZWrite Off" +
																"Offset -1, -1" +
																"Color [_ShadowAlpha]" +

																"SetTexture [_ShadowMap] {" +
																"combine texture" +
																"matrix [_Attenuation]" +
																"}" +
																"SetTexture [_DecalMap] {" +
																"combine texture * previous" +
																"matrix [_Attenuation]" +
																"}" +
																"SetTexture [_]	{" +
																"combine texture" +
																"matrix [_Attenuation]" +
																"}" +
																"}" +
																"}" +
																"}" +
																"}";
	
	static readonly string PROJECTOR_MAT_DECAL_ONLY_PATH = "@EnvyShaders@TheEnvironmentProjector@Decal";
	/// <summary>
	/// Decal-only variant with no shadow map, blended with SrcAlpha OneMinusSrcAlpha.
	/// </summary>
	static readonly string PROJECTOR_MAT_DECAL_ONLY_CONTENT = "Shader: \"Chair/Projector/AlphaBlend\" {" +
															  "Properties {" +
															  "ShadowAlpha: Color (1,1,1,1)" +

															  "DecalMap: RECT { TexGen ObjectLinear}" +
															  "Attenuation: RECT { TexGen ObjectLinear}" +
															  "}" +
															  "Category {" +
															  "Tags { \"RenderType\"=\"ProjectorAlphaBlend\" }" +
															  "Blend SrcAlpha OneMinusSrcAlpha" +
															  "ColorMask RGB" +
															  "SubShader {" +
															  "Pass {" +
															  "ZWrite Off" +
															  "Offset -1, -1" +
															  "Color [_ShadowAlpha]" +

															  "SetTexture [_DecalMap] {" +
															  "combine texture" +
															  "matrix [_Attenuation]" +
															  "}" +
															  "SetTexture [_]	{" +
															  "combine texture * previous" +
															  "}" +
															  "}" +
															  "}" +
															  "}" +
															  "}";

	public float ProjectorSize
	{
		set
		{
			// The value is doubled and applied to both the projector and the camera so they cover
			// the same area: a value of 10 sets an orthographic size of 20 on each.
			float projectorSize = value * 2;

			m_Projector.orthographicSize = projectorSize;
			m_Camera.orthographicSize = projectorSize;
		}
	}

	// Use this for initialization
	private void Awake()
	{
		m_fullShadows = false;

		// Both components must be found here, because OnEnable and OnDisable toggle them and Awake
		// runs before OnEnable.
		m_Camera = cameraProjector.gameObject.GetSafeComponent<Camera>("cameraProjector.camera");
		m_Projector = cameraProjector.gameObject.GetSafeComponent<Projector>("cameraProjector.projector");
		
		if(casterRoot != null)
		{
			CurvedWorldTransform cwt = (CurvedWorldTransform) FindObjectOfType(typeof(CurvedWorldTransform));
			if(cwt != null)
			{
				// Under the CurvedWorldTransform object, the caster root moves with that object's
				// transform.
				casterRoot.transform.parent = cwt.transform;
			}
		}
	}

	private void Start()
	{
		// The shader and a material are both built from the same content string. The material is
		// destroyed in OnDestroy.
		m_ShadowShader = MaterialMaker.MakeFromContentString(SHADOW_MAT_PATH, SHADOW_MAT_CONTENT).shader;
		m_ShadowShaderMat = MaterialMaker.LoadMaterialFromContentString(SHADOW_MAT_PATH, SHADOW_MAT_CONTENT);

		// Disabling here triggers OnDisable, which turns off the camera and projector, so nothing
		// is captured without a caster root or on unsupported hardware.
		if( casterRoot == null || SystemInfo.supportsRenderTextures == false || m_ShadowShader.isSupported == false )
		{
			enabled = false;
			return;
		}

		// The projector's own material also has to be supported, or the component disables itself.
		if( m_Projector.material.shader.isSupported == false )
		{
			enabled = false;
			return;
		}
		
		// A LayerMask cast to int is its bit field; a mask of 0 skips the shadow map and leaves
		// m_fullShadows false.
		if ((int)shadowCasterLayer != 0)
		{		
			m_Shadowmap = UpdateRenderTexture(m_Shadowmap, textureHQSize);
			m_fullShadows = true;
		}

		// The decal map is always allocated, at the same textureHQSize as the shadow map.
		m_Decalmap = UpdateRenderTexture(m_Decalmap, textureHQSize);

		UpdateProjectorMaterial();
		UpdateComponents();
	}
	// Update is called once per frame
	private void LateUpdate()
	{
		// Without a light source, or when a 1500-unit ray along the light's forward direction hits
		// nothing, the projector and caster root keep their last positions.
		if (lightSource == null)
		{
			return;
		}
		
		Vector3 projpos = lightSource.position;
		Vector3 projdir = lightSource.forward;

		if (Physics.Raycast(projpos, projdir, 1500.0f) == false)
		{
			return;
		}

		projdir.Normalize();
		// Projecting the camera's offset onto the light direction gives the point on the light ray
		// closest to the camera. Example: a light at the origin facing +z and a camera at (5, 0,
		// 30) put the projector at (0, 0, 30).
		Vector3 projectorPosition = projpos + Vector3.Project(Camera.main.transform.position - projpos, projdir);
		// The caster root stays a fixed castingDistance from the light along the ray, whatever the
		// camera does.
		Vector3 casterPosition = projpos + projdir * castingDistance;

		cameraProjector.transform.position = projectorPosition;
		cameraProjector.transform.forward = projdir;
		casterRoot.transform.position = casterPosition;
	}

	private void OnEnable()
	{
		m_Camera.enabled = true;
		m_Projector.enabled = true;
	}
	
	private void OnDisable()
	{
		m_Camera.enabled = false;
		m_Projector.enabled = false;
	}
	
	private void OnDestroy()
	{
		// Only the materials created at runtime are destroyed here.
		if (m_ProjectorMat != null)
		{
			Destroy(m_ProjectorMat);
		}
		
		if (m_ShadowShaderMat != null)
		{
			Destroy(m_ShadowShaderMat);
		}
	}
}
