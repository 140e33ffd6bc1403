/*
 * Renders the scene around this object into a cube render texture and exposes it to shaders as
 * _EnvCube. Capture rebuilds the texture when it is missing or resized, then renders the chosen
 * faces with a hidden, disabled camera that is destroyed right after use. Start can render all
 * faces once, and LateUpdate can render one face a frame; LateUpdate republishes the texture every
 * frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CaptureCubemap : MonoBehaviour {
	public enum FaceSize{_16=16, _32=32, _64=64, _128=128,_256=256,_512=512,_1024=1024, _2048=2048};
	public bool onStart;
	public bool oneFacePerFrame;
	public FaceSize cubemapSize;
	public LayerMask excludeLayer;
	public float nearClipPlane;
	public float farClipPlane;

	RenderTexture m_Cubemap;
	Camera m_Camera;

	void Capture(int faceMask){
		if((m_Cubemap==null)||(cubemapSize!=(FaceSize)m_Cubemap.width)){
			if(m_Cubemap!=null){
				DestroyImmediate(m_Cubemap);
			}
			m_Cubemap = new RenderTexture((int)cubemapSize,(int)cubemapSize,16,RenderTextureFormat.ARGB32);
			m_Cubemap.dimension = UnityEngine.Rendering.TextureDimension.Cube;
			m_Cubemap.isPowerOfTwo = true;
			m_Cubemap.hideFlags = HideFlags.HideAndDontSave;
		}

		GameObject go = new GameObject("CubemapCamera", typeof(UnityEngine.Camera));
		go.hideFlags = HideFlags.HideAndDontSave;
		m_Camera = go.GetComponent<Camera>();
		m_Camera.enabled = false;
		m_Camera.farClipPlane = farClipPlane;
		m_Camera.nearClipPlane = nearClipPlane;
		m_Camera.backgroundColor = Color.black;
		m_Camera.cullingMask = ~excludeLayer;
		m_Camera.RenderToCubemap(m_Cubemap,faceMask);
		DestroyImmediate(go);
	}
	void Start (){
		if(onStart){
			// 63 is six set bits, one per cube face.
			Capture(63);
		}
	}
	void LateUpdate () {
		if(oneFacePerFrame){
			int faceToRender = Time.frameCount % 6;
			// Frame 13 gives face 1 and mask 2, so six frames cover the whole cube.
			int faceMask = 1 << faceToRender;
			Capture(faceMask);
		}
		Shader.SetGlobalTexture("_EnvCube",m_Cubemap);
	}
	void OnDestroy(){
		if(m_Cubemap!=null){
			DestroyImmediate(m_Cubemap);
		}
	}
}
