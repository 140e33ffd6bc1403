using UnityEngine;

/*
 * Plays an animation by shifting a texture over time.
 * The texture should be 1x(frames+1) and use a plane shader.
 * U values should be 0 and V 0-1st frame, 1-2nd frame, etc.
 */

[AddComponentMenu("Scripts/VFX/TextureAnimation")]
public class TextureAnimation : MonoBehaviour
{
	MeshRenderer meshRenderer;
	public float frameRate = 30;
	public int frames;
	public bool looping;

	int frame;
	float frameOffset;
	float timer;
	Material material;

	void Init()
	{
		meshRenderer = gameObject.GetComponent<MeshRenderer>();
		frame = 0;
		// Each frame gets an equal slice of V. With frames = 3 the slice is 0.25, and the first
		// frame shows at V offset 0.75.
		frameOffset = 1.0f / (float)(frames + 1);
		material = meshRenderer.material;
		material.mainTextureOffset = new Vector2(0, 1.0f - frameOffset);   // Assuming frames start at the top of the map and frame 0 is 0,1 instead of 0,0
	}
	
	void OnEnable()
	{
		// Init runs only on the first enable. Changing frames afterwards does not resize the slice
		// or pick up a new material.
		if (meshRenderer == null)
		{
			Init();
		}
	}
	
	void OnDisable()
	{
		if(material != null)
		{
			material.mainTextureOffset = new Vector2(0, 1.0f-frameOffset);   // Assuming frames start at the top of the map and frame 0 is 0,1 instead of 0,0
		}
		frame = 0;
		timer = 0;
	}

	void Update()
	{
		// Update timer
		timer += Time.deltaTime;

		// Create target frame from timer and frame rate
		int targetFrame = (int)( timer*frameRate );

		// If frame diff is greater than 1 we skipped a frame. We can handle that.
		if((targetFrame-frame) > 1)
			Log.Debug(targetFrame);

		// This steps one frame at a time, so a long hitch still passes through the end-of-strip
		// check.
		while(frame < targetFrame)
		{
			frame++;

			// If looping reset to 0.
			if(frame > frames)
			{
				if(looping)
				{
					frame = 0;
					// The timer resets together with frame. Otherwise targetFrame keeps growing
					// and the strip would run past its end again on the next Update.
					timer = 0;
					// targetFrame is still past the end, so the loop stops here.
					break;
				}
				else
				{
					// Hide for one waiting for pickup
					this.enabled = false;
					return;
				}
			}
		}

		// Set the offset
		material.mainTextureOffset = new Vector2(0, 1.0f-((float)frame+1)*frameOffset);   // Assuming frames start at the top of the map and frame 0 is 0,1 instead of 0,0
	}

	void OnDestroy()
	{
		material = null;
	}

	public void SetColor(Color color)
	{
		material.SetColor("_TintColor", color);
	}

}
