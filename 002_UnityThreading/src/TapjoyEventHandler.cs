using UnityEngine;
public class TapjoyEventHandler : MonoBehaviour {

	public	const	string	HANDLER_OBJECT_NAME = "TapjoyEventHandlerObject";
		
	private		static	TapjoyEventHandler	myself;
	
	public	VideoStateHandler	videoStateHandler;
	
	/// <summary>
	/// Finds or creates the handler only while myself is null. Later calls do nothing.
	/// </summary>
	public	static	void	Init() 
	{
		if (myself == null)
		{
			myself = (TapjoyEventHandler)FindObjectOfType(typeof(TapjoyEventHandler));

			if (myself == null)
			{
				// couldn't find event handler in scene, let's create one dynamically
				GameObject	obj = new GameObject(HANDLER_OBJECT_NAME);
				myself = obj.AddComponent(typeof(TapjoyEventHandler)) as TapjoyEventHandler;
			}
		}
	}
    
    public	delegate void VideoStateHandler(bool videoEnabled);

    public void OnVideoStateChanged(string state)
    {
    	bool videoEnabled = false;
		// Only the exact string "ONLINE" enables video. Any other value, including null, reports
		// false.
		if(state == "ONLINE")
			videoEnabled = true;
		
		//Event fires if the video has been downloaded, this allows you to know if a video
		//will show or not before you display an offerwall
		Debug.Log("Video State is " + state);
		
		// make sure we're initialized
		Init();
        
		// inform anyone who's listening of this callback
		if (myself.videoStateHandler != null) 
		{
			myself.videoStateHandler(videoEnabled);
		}
	}

}
