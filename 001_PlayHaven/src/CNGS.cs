/*
 * Static facade over a native service library bound through "__Internal", with public methods for
 * startup, shutdown, a key, client version, server URL, poll period, cache threshold, per-frame
 * update, pause and resume. The private externs also expose getters for versions, install ID,
 * timestamps and URLs, handle-returning calls for the global connection, local user and message
 * queues, and registration of public, private and summary collections by name. A set of private
 * handlers shares one signature taking an int message, so each of them fits MessageDelegate.
 * Public static fields hold a callback object and method name and references to the local user,
 * connection and notification handler, all starting as null.
 */
using System;
using System.Runtime.InteropServices;

public class CNGS
{
	public static void Init()
	{

	}

	public static void CreateLocalUser()
	{
	}

	public static void SetKey(string key)
	{
	}

	public static void Destroy()
	{
	}
	
	/// <summary>
	/// The version is passed as three separate strings, matching the parameters of
	/// NGS_SetClientVersion.
	/// </summary>
	public static void SetClientVersion(string major, string minor ,string micro)
	{
	}
	
	public static void SetServerURL(string serverURL)
	{
	}

	public static void SetMessagePollPeriod(uint period)
	{
	}

    /// <summary>
    /// The threshold is a 64-bit unsigned value, matching the parameter type of
    /// NGS_SetCacheRefreshThreshold.
    /// </summary>
    public static void SetCacheRefreshThreshold(ulong thresholdInMS)
    {
    }

	/// <summary>
	/// deltaTime is a float, the same type NGS_Update takes.
	/// </summary>
	public static void Update(float deltaTime)
	{
	}
	
	public static void Pause()
	{
	}
	
	public static void Resume()
	{
	}

	/// <summary>
	/// The receiver is identified by an object name string, the same form
	/// NGS_SetDefaultNotificationReceiver takes.
	/// </summary>
	public static void SetDefaultNotificationReceiver(string objectName)
	{
	}

    /// <summary>
    /// Every Handle, Profile, Invalidate and Receive method below returns void and takes one int,
    /// so any of them can be wrapped in this delegate.
    /// </summary>
    private delegate void MessageDelegate(int msg);
	
	
    /// <summary>
    /// A mutable static field rather than a const, holding 0.
    /// </summary>
    private static int MSG_UnKnown = 0;

	/// <summary>
	/// With no initializer this field starts at 0, so until it is assigned it equals MSG_UnKnown.
	/// </summary>
	private static int MSG_TRUE;	
	
    private static void HandleMsgUnknown(int msg)
    {
    }

    private static void HandlePrimaryUserLogout(int msg)
    {
    }
    
    private static void HandleSessionInvalid(int msg)
    {
    }
    
    private static void HandleSessionError(int msg)
    {
    }

    private static void HandleGenericServerError(int msg)
    {
    }
    
    private static void HandleServerConnectionError(int msg)
    {
    }

    private static void HandleServerConnectionRestore(int msg)
    {
    }
    
    private static void HandleVersionInvalid(int msg)
    {
    }
    
    private static void HandleVersionSuccess(int msg)
    {
    }
    
    private static void HandleReportAchievement(int msg)
    {
    }
    
    private static void HandleReportScore(int msg)
    {
    }

    private static void InvalidateLocalData(int msg)
    {
    }
    
    private static void HandleReceivedEnvelope(int msg)
    {
    }
    
    private static void HandlePostEnvelope(int msg)
    {
    }
    
    private static void ReceiveLocalNotification(int msg)
    {
    }
    
    private static void ReceivePushNotification(int msg)
    {
    }
    
    private static void HandleAutoPollStart(int msg)
    {
    }
    
    private static void HandleGameCenterAppLogin(int msg)
    {
    }
    
    private static void HandleResponseLoadFromServer(int msg)
    {
    }
    
    private static void HandleResponseSaveToServer(int msg)
    {
    }
    
    private static void HandleResponseLoadFriendData(int msg)
    {
    }
    
    private static void HandleResponseResolveLocalServerDataConflicts(int msg)
    {
    }

	private static void ProfileHandleContentFileUploaded(int msg)
	{
	}
	
	private static void ProfileHandleContentFileDownloadedSelf(int msg)
	{
	}
	
	private static void ProfileHandleContentFileDownloadedFriend(int msg)
	{
	}
    private static void HandleFileDownloadedMessage(int msg)
    {
    }
	
	/// <summary>
	/// With no access modifier this method and the next are private, like the other handlers.
	/// </summary>
	static void HandleBatchFileDownloadStartedMessage(int msg)
	{
	}
    
	static void HandleBatchFileDownloadCompleteMessage(int msg)
	{
	}

    /// <summary>
    /// Entry points are looked up in the app's own executable rather than in a separate library.
    /// </summary>
    private const string m_ExternalFileName = "__Internal";

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_Init")]
    private static extern void NGS_Init();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_Destroy")]
    private static extern void NGS_Destroy();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_CreateLocalUser")]
    private static extern void NGS_CreateLocalUser();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_SetKey")]
    private static extern void NGS_SetKey(string key);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_CreateMessageQueue")]
    private static extern System.IntPtr NGS_CreateMessageQueue(string channelType, long channelId, string recipientType, long recipientId);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_SetClientVersion")]
    private static extern void NGS_SetClientVersion(string major, string minor, string micro);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetClientVersion")]
    private static extern string NGS_GetClientVersion();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetGlobalConnectionObject")]
    private static extern System.IntPtr NGS_GetGlobalConnectionObject();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetLastTimePlayedTimestamp")]
    private static extern ulong NGS_GetLastTimePlayedTimestamp();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetInstallID")]
    private static extern string NGS_GetInstallID();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_SetServerURL")]
    private static extern void NGS_SetServerURL(string serverURL);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetServerURL")]
    private static extern string NGS_GetServerURL();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetLocalUser")]
    private static extern System.IntPtr NGS_GetLocalUser();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetNetworkConnectionState")]
    private static extern CNGSConnection.NetworkConnectionState NGS_GetNetworkConnectionState();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_Update")]
    private static extern void NGS_Update(float deltaTime);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_Pause")]
    private static extern void NGS_Pause();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_Resume")]
    private static extern void NGS_Resume();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetPluginLibraryVersion")]
    private static extern string NGS_GetPluginLibraryVersion();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetGOfferURL")]
    private static extern string NGS_GetGOfferURL();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_SetGOfferURL")]
    private static extern void NGS_SetGOfferURL(string url);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_SetMessagePollPeriod")]
    private static extern void NGS_SetMessagePollPeriod(uint period);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_SetCacheRefreshThreshold")]
    private static extern void NGS_SetCacheRefreshThreshold(ulong threshold);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_GetMessagePollPeriod")]
    private static extern uint NGS_GetMessagePollPeriod();

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_SetDefaultNotificationReceiver")]
    private static extern void NGS_SetDefaultNotificationReceiver(string objectName);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_RegisterPublicCollection")]
    private static extern bool NGS_RegisterPublicCollection(string collectionName);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_RegisterPrivateCollection")]
    private static extern bool NGS_RegisterPrivateCollection(string collectionName);

    [DllImport(m_ExternalFileName, EntryPoint = "NGS_RegisterSummaryCollection")]
    private static extern bool NGS_RegisterSummaryCollection(string collectionName);
	
	/// <summary>
	/// The callback object and method names start as null.
	/// </summary>
	public static string m_sCallbackObject = null;
	public static string m_sCallbackMethod = null;
	
	/// <summary>
	/// The shared user, connection and handler references start as null.
	/// </summary>
	public static CNGSLocalUser LocalUser = null;
    public static CNGSConnection NetConnection = null;
    public static CNotificationHandler Handler = null;
}
