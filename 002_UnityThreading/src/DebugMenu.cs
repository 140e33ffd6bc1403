/*
 * Draws a debug overlay in OnGUI. The overlay can show an FPS and memory box, a session box with
 * an erase-profile button, and wave and mission timers. Each box is switched on by its display
 * flag and placed by its Rect. Static flags are shared by all instances: hideUI suppresses the
 * whole overlay, and Update copies foldMenu onto the background panel only when it changes. FPS
 * figures are averaged over fpsUpdateInterval and refreshed in batches.
 */
using UnityEngine;
using LoadingType = Loader.LoadingType;
using LoadAssetInfo = Loader.LoadAssetInfo;

/// <summary>
/// Serializable, so its entries can be edited as array elements in the inspector.
/// </summary>
[System.Serializable]
public class DebugToggleItem
{
    public string menuItemName;
    public string function;
    public bool toggle;

    public GameObject objectParam;
}

[AddComponentMenu("Scripts/Debug/DebugMenu")]
public partial class DebugMenu : SingletonMonoBehavior<DebugMenu>
{
	public DebugToggleItem[] items;
    
    public int startY;      // Left side top corner of menu.
    public int startX;
    public int lineSpacing;
    /// <summary>
    /// Static, so they can be read and set without a DebugMenu instance and are shared across
    /// scenes.
    /// </summary>
    public static bool aiBroOn = false;
    public static bool invincible = false;
    public static bool spawnEnemies = true;
	public bool healthInfo = false;
    public bool hazards = false;

	public bool displayFPS = false;
	public Rect fpsRect = new Rect(20,0,95,60);
    public float fpsUpdateInterval = 0.5f;

    public Rect memRect = new Rect(20,35,95,50);

    public bool displaySessionInfo = false;
    public Rect sessionInfoRect = new Rect(400,0,95,125);

    public bool displayPlayerPos = false;
    public Rect posRect = new Rect(20, 60, 95, 60);

	public bool displayWaveTime = false;
	public Rect waveTimeRect = new Rect(20,85,95,30);

	public bool displayMissionTime = false;
    public Rect missionTimeRect = new Rect(20, 110, 95, 30);

    public Rect enemyInfoRect = new Rect(200, 20, 400, 100);

    public bool displayGunInfo = false;
    public Rect gunInfoRect = new Rect(20, 115, 300, 40);

    public bool displayMultiplayerInfo = false;
    public Rect multiplayerInfoRect = new Rect(20, 115, 300, 40);
    
    [HideInInspector]
    public static bool foldMenu = false;

    public static bool hideUI = false;

    float healthMax = 0f;

    static bool music = true;
    static bool sfx = true;

    /// <summary>
    /// accum sums per-call frame-rate samples, frames counts them, and timeleft counts down to the
    /// next refresh of the text.
    /// </summary>
    float accum = 0;
    int frames = 0;
    /// <summary>
    /// Starts at 0.5, matching the default fpsUpdateInterval.
    /// </summary>
    float timeleft = 0.5f;
    string fpsString = "";
	string memString = "";
	string peakMemString = "";

    float realTime;

    void Awake()
	{
	}
	
    ProfileManager profileManager = null;
    void Start()
    {
    }

    /// <summary>
    /// Starts unlike foldMenu's default of false, so the first Update always applies the panel's
    /// active state.
    /// </summary>
    bool foldMenuOld = true;
    public GameObject backgroundPanel;
    void Update()
    {

        if (foldMenu != foldMenuOld)
        {
            if (backgroundPanel != null)
                backgroundPanel.SetActive(foldMenu);
            foldMenuOld = foldMenu;
        }
    }


    void OnGUI()
    {
        // hideUI hides every box at once, whatever the individual display flags are.
        if ( hideUI ) return;

		// Show FPS
		if (displayFPS)
		{
	        // OnGUI runs once per GUI event, so a single frame can subtract deltaTime and add a
	        // sample several times.
	        timeleft -= Time.deltaTime;
	        // Each sample is timeScale divided by frame time. Example: 60 frames per second at
	        // timeScale 1 gives 60; a timeScale of 0 gives 0.
	        accum += Time.timeScale/Time.deltaTime;
	        ++frames;
	        
	        // Interval ended - update GUI text and start new interval
	        if( (timeleft <= 0.0) || profileManager == null )
	        {
	            // display two fractional digits (f2 format)
	            fpsString = "FPS: " + (accum/frames).ToString("f2") + "\n";
	            fpsString += "Mesh: " + Mesh.GetMeshCount() + "\nTexture: " + Texture.GetTextureCount();
	
	            fpsString += "\nAllocated Heap: " + FormatToString(UnityEngine.Profiling.Profiler.GetTotalAllocatedMemory());
	            fpsString += "\nUnused Reserved: " + FormatToString(UnityEngine.Profiling.Profiler.GetTotalUnusedReservedMemory());
	            
		        timeleft = fpsUpdateInterval;
		        accum = 0.0f;
		        frames = 0;
	            // profileManager is null on the first pass, which forces an immediate refresh;
	            // fetching it here makes later passes wait for the interval. If no instance
	            // exists, the text refreshes on every call.
	            if (profileManager == null) profileManager = ProfileManager.Instance;
	        }
	        
	        
	        GUILayout.BeginArea(fpsRect,GUI.skin.box);
	       	
			GUILayout.Label(fpsString);
	
	        GUILayout.EndArea();
    	}

		if (displaySessionInfo)
		{
	        if (InGameGUI.Instance != null && InGameGUI.Instance.hudCamera != null)
	        {
	            GUILayout.BeginArea(new Rect(sessionInfoRect.x, sessionInfoRect.y, sessionInfoRect.width, sessionInfoRect.height), GUI.skin.box);
	            GUILayout.BeginHorizontal();

                // Button returns true on the GUI event in which the click completes, so this block
                // runs once per click.
                if (GUILayout.Button("Erase Profile", GUILayout.Width(100), GUILayout.Height(25)))
                {
                    // The scene, the collected data, the storage session, the permanent profile
                    // and the FTUE data are all wiped before the confirmation popup below is
                    // queued; the popup only carries its answer to the callback.
                    DisposalManager.DisposeScene();
                    DataCollectionManager.Clear();
                    StorageManager.EndSession();
                    StorageManager.Instance.permProfile.Clear();
                    CaravanManager.Instance.newPlayer = true;
                    FTUEManager.ClearFtueCompletionData();
                    Reset();
                    FeedbackManager.Instance.Clear();

                    Loader.ClearCache();

                    MainMenu menu = FindObjectOfType<MainMenu>();

                    Utils.SetCursorVisible(false);
                    
                    menu.executeAfterLoadComplete = false;
                    
                    string previousGUI = null;
                    string returnGUI = "Main-Menu_RedesignJT";

                    DataCollectionManager.partialClear = false;

                    // A yes/no popup. previousGUI is null and returnGUI names the GUI to go back
                    // to.
                    PopupsQueueManager.DisplayPopup(new GenericPopupItemData("Are you sure you want to erase?",GenericPopupTemplate.PopUpType.NormalYN,new GenericPopupCallback.CallbackItem(GenericPopupCallbacks.ResetProfileCallback,-1)),previousGUI,returnGUI);

                    // Pooled objects are wiped after the popup is queued.
                    SpawnPoolManager.Instance.WipeAll();

                    Multiplayer multiplayer = Multiplayer.GetInstance();
                    if (multiplayer != null)
                    {
                        multiplayer.ResetStats();
                    }
                }
                
	            GUILayout.EndHorizontal();
	
	            GUILayout.EndArea();
        	}
		}

        // show wave time remaining
        if (displayWaveTime)
        {
            // Falls back to a scene search when the singleton is not set; the mission timer below
            // does the same.
            WaveManager waveManager = WaveManager.Instance;

            if (waveManager == null)
                waveManager = GameObject.FindObjectOfType(typeof(WaveManager)) as WaveManager;

            if (waveManager != null)
            {
                // Splits the remaining seconds into hours, minutes and seconds. Example: 3725
                // seconds gives 1, 2 and 5, shown as 1:2:5, because the int fields are not
                // zero-padded.
                int waveHours = (int)waveManager.WaveTimeRemaining() / 3600;
                int waveMins = ((int)waveManager.WaveTimeRemaining() - waveHours * 3600) / 60;
                int waveSecs = ((int)waveManager.WaveTimeRemaining() - waveHours * 3600 - waveMins * 60);

                GUILayout.BeginArea(new Rect(waveTimeRect.x, waveTimeRect.y, waveTimeRect.width, waveTimeRect.height), GUI.skin.box);
                GUILayout.BeginHorizontal();

                // Hours are left out when under one hour.
                if (waveHours > 0)
                    GUILayout.Label("Wave Time Remaining " + waveHours.ToString("f0") + ":" + waveMins.ToString("f0") + ":" + waveSecs.ToString("f0"));
                else
                    GUILayout.Label("Wave Time Remaining " + waveMins.ToString("f0") + ":" + waveSecs.ToString("f0"));

                GUILayout.EndHorizontal();

                GUILayout.EndArea();
            }
        }

		if (displayMissionTime)
		{
			GameEvent gameEvents = GameEvent.Instance;
			if (gameEvents == null)
				gameEvents = FindObjectOfType(typeof(GameEvent)) as GameEvent;

			if (gameEvents != null)
			{
				// The same split as the wave timer, but the hours are always shown.
				int hours = (int)gameEvents.totalTime / 3600;
				int mins = ((int)gameEvents.totalTime - hours * 3600) / 60;
				int secs = ((int)gameEvents.totalTime - hours * 3600 - mins * 60);


		        GUILayout.BeginArea(new Rect(missionTimeRect.x, missionTimeRect.y, missionTimeRect.width, missionTimeRect.height)
                                     , GUI.skin.box);
                GUILayout.BeginHorizontal();

				GUILayout.Label("Mission Time Remaining " + hours.ToString("f0") + ":" + mins.ToString("f0") + ":" + secs.ToString("f0"));

                GUILayout.EndHorizontal();

                GUILayout.EndArea();
			}
		}
    }
    
    public void Reset()
    {
    }
}
