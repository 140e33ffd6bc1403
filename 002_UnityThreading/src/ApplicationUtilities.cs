using UnityEngine;

public class ApplicationUtilities : MonoBehaviour
{
    const int kNUM_SECONDS_IN_ONE_DAY = 86400;
    const string kLOCAL_NOTIFICATION_BODY_TEXT = "Come back and play Death Dome!";

    static ApplicationUtilities s_instance = null;
    bool mIsInitialized = false;

    public static bool HasShutdown
    {
        private set;
        get;
    }

    public static bool InitializationComplete
    {
        private set;
        get;
    }

    public static bool ConnectionAlertIsShown
    {
        private set;
        get;
    }

    static bool fullscreenRequested = false;
    static bool windowStyleChanged = false;
    static bool windowFocusPending = false;
    static bool useFullscreenWindow = false;

    public static bool ShowConnectionErrors
    {
        set
        {
            if (value != ConnectionAlertIsShown)
            {
                if (value == false)
                {
                    if (APIHelper.IsEditor())
                        ConnectionAlertIsShown = false;
                    else
                        Debug.LogError("Disabling connection failsafe alerts is not allowed.");
                }
                else
                    ConnectionAlertIsShown = true;
            }
        }
    }

    public static void ShowInternetErrorAlert()
    {
        Notification_Manager mgr = APIHelper.GetiOSPlugin<Notification_Manager>("Notification_Manager");
        SystemAlertView alert = mgr.CreateAlert<SystemAlertView>();

        foreach (var button in alert.buttons)
        {
            button.transform.parent.gameObject.SetActive(false);
        }

        alert.message = "You are currently not connected to cell data or Wi-Fi. Please connect via cell data or Wi-Fi and try again.";

#if UNITY_IPHONE
        if (!IOSHelper.IsiPhone())
            alert.message += "\n\nMost features are not available when unless you are connected via Wi-Fi or cell data.";
#endif
    }

    public void Init()
    {
#if UNITY_EDITOR
        if (mIsInitialized == true)
        {
            return;
        }

        GameObject.DestroyImmediate(GameObject.Find("SoltaLorQuitter"));

        HasShutdown = false;
        InitializationComplete = false;

        GameObject go = new GameObject("SoltaLorQuitter");
        go.AddComponent<ApplicationUtilities>();
        GameObject.DontDestroyOnLoad(go);
#endif
        mIsInitialized = true;


        if (APIHelper.IsExportedMac())
        {
            if (QualitySettings.GetQualityLevel() != 4)
            {
                QualitySettings.SetQualityLevel(4);
                Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, false);
                Debug.Log("Forced current resolution to " + Screen.currentResolution.width + " by " + Screen.currentResolution.height + ".");
            }
        }

        if (!APIHelper.IsExportedMac())
            Screen.fullScreen = true;

        NUF.InitCriticalSection();

        if (APIHelper.IsWindowsOS())
        {
            foreach (string arg in System.Environment.GetCommandLineArgs())
            {
                if (arg.ToLowerInvariant() == "-fullscreen")
                {
                    fullscreenRequested = true;
                    useFullscreenWindow = true;
                    break;
                }
                else if (arg.ToLowerInvariant() == "-window")
                {
                    useFullscreenWindow = false;
                    break;
                }
            }

            if (fullscreenRequested && useFullscreenWindow)
            {
                BinarySerializer bs = new BinarySerializer(Application.persistentDataPath + "/com.frag.dormeza.death_dome.savedisplaysettings");

                if (bs.IsNew() || bs.Deserialize() == false || bs.Stream.Length == sizeof(bool))
                {
                    NUF.ChangeWindowStyleEx(
                        NUF.WS_EX_APPWINDOW,
                        NUF.WS_EX_TOPMOST,
                        null, null, null, null);
                    windowStyleChanged = true;
                }
                else
                {
                    bs.ReadBoolean();
                    if(bs.ReadInt32() != ScreenResolutions.ScreenWidth || bs.ReadInt32() != ScreenResolutions.ScreenHeight)
                    {
                        NUF.ChangeWindowStyleEx(
                            NUF.WS_EX_APPWINDOW,
                            NUF.WS_EX_TOPMOST,
                            NUF.WS_OVERLAPPED | NUF.WS_VISIBLE | NUF.WS_CLIPCHILDREN | NUF.WS_CLIPSIBLINGS | NUF.WS_OVERLAPPEDWINDOW,
                            null, null);

                        windowStyleChanged = true;
                    }
                }

                bs.CloseFileStream();
            }
        }
    }

    void OnApplicationFocus(bool state)
    {
        // When the app gains focus.
        if (state == true)
        {
            // Clear iOS's push notification count.
#if UNITY_IPHONE
            NotificationServices.ClearLocalNotifications();
            NotificationServices.CancelAllLocalNotifications();
            NotificationServices.ClearRemoteNotifications();
#endif
        }
#if UNITY_STANDALONE_WIN
        else
        {
            windowStyleChanged = false;
            windowFocusPending = false;
        }
#endif
    }

    void FixedUpdate()
    {
        if(APIHelper.IsWindowsOS())
        {
            if (NUF.IsMinimized == true)
            {
                NUF.IsMinimized = false;
            }
        }
    }

    void OnDestroy()
    {
        if (!APIHelper.IsExportedMac() && APIHelper.IsWindowsOS() && useFullscreenWindow)
        {
            NUF.ChangeWindowStyleEx(
                NUF.WS_OVERLAPPED | NUF.WS_VISIBLE | NUF.WS_CLIPCHILDREN | NUF.WS_CLIPSIBLINGS | NUF.WS_OVERLAPPEDWINDOW, 
                NUF.WS_EX_APPWINDOW, 
                NUF.WS_OVERLAPPED | NUF.WS_VISIBLE | NUF.WS_CLIPCHILDREN | NUF.WS_CLIPSIBLINGS | NUF.WS_OVERLAPPEDWINDOW, 
                NUF.WS_EX_WINDOWEDGE,
                null);
        }
    }

    void OnApplicationQuit()
    {
        if (mIsInitialized == false)
            return;

        mIsInitialized = false;

        HasShutdown = true;

        BinarySerializer bs = new BinarySerializer(Application.persistentDataPath + "/com.frag.dormeza.death_dome.savedisplaysettings");

        bs.Write(fullscreenRequested);

        if (APIHelper.IsWindowsOS() && fullscreenRequested && useFullscreenWindow)
        {
            bs.Write(ScreenResolutions.ScreenWidth);
            bs.Write(ScreenResolutions.ScreenHeight);
        }

        bs.Serialize();
        bs.CloseFileStream();
    }

    [MonoPInvokeCallbackAttribute(typeof(NUF.RateMeDelegate))]
    public static void OnRateMe()
    {
    }
}
