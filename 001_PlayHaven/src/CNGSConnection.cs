using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public interface CNGSConnectionDelegateInterface
{
    /// Notification that the connection state has changed.
    void ReceiveNotifyConnectionStateChanged(CNGSConnection connection, CNGSConnection.NetworkConnectionState connectionState);
}

public class CNGSConnection : CNGSServerObject
{
#if UNITY_IOS && !UNITY_EDITOR
	private const string m_ExternalFileName = "__Internal";
#endif
    #region Imports

#if UNITY_IOS && !UNITY_EDITOR
    [DllImport(m_ExternalFileName, EntryPoint = "CNGSConnection_getNetworkCurrentTimeMS")]
    private static extern Int64 CNGSConnection_getNetworkCurrentTimeMS(System.IntPtr session);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSConnection_getNetworkUptimeMS")]
    private static extern Int64 CNGSConnection_getNetworkUptimeMS(System.IntPtr session);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSConnection_getNetworkCurrentTimeSeconds")]
    private static extern Int64 CNGSConnection_getNetworkCurrentTimeSeconds(System.IntPtr session);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSConnection_getNetworkUptimeSeconds")]
    private static extern Int64 CNGSConnection_getNetworkUptimeSeconds(System.IntPtr session);
	
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSConnection_RegisterDelegate")]
	protected static extern DelegateErrorCode CNGSConnection_RegisterDelegate(IntPtr obj, string delegateObjectName);
	
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSConnection_UnregisterDelegate")]
	protected static extern DelegateErrorCode CNGSConnection_UnregisterDelegate(IntPtr obj, string delegateObjectName);
#else
    private static Int64 CNGSConnection_getNetworkCurrentTimeMS(System.IntPtr session)
    {
        return CNGSMessaging.m_FakeUTCTimeMilliseconds;
    }

    private static Int64 CNGSConnection_getNetworkUptimeMS(System.IntPtr session)
    {
        return CNGSMessaging.m_FakeUptimeMilliseconds;
    }
	
	private static Int64 CNGSConnection_getNetworkCurrentTimeSeconds(System.IntPtr session)
	{
		return CNGSMessaging.m_FakeUTCTimeSeconds;
	}

	private static Int64 CNGSConnection_getNetworkUptimeSeconds(System.IntPtr session)
	{
		return CNGSMessaging.m_FakeUptimeSeconds;
	}
	
	protected static DelegateErrorCode CNGSConnection_RegisterDelegate(IntPtr obj, string delegateObjectName)
	{
		return DelegateErrorCode.NO_ERROR;
	}	
	
	protected static DelegateErrorCode CNGSConnection_UnregisterDelegate(IntPtr obj, string delegateObjectName)
	{
		return DelegateErrorCode.NO_ERROR;
	}	
#endif // #if UNITY_IOS && !UNITY_EDITOR
    #endregion // Imports

	#region Delegate
	static List<IntPtr> pendingUnregisterConnectionDelegate = new List<IntPtr>();
	static List<IntPtr> serverConnectionDelegates = new List<IntPtr>();
	static Dictionary<IntPtr, CNGSConnectionDelegateInterface> connectionDelegates = new Dictionary<IntPtr, CNGSConnectionDelegateInterface>();
	
	/// Returns true if a delegate is successfully registered for this object.
	/// <param name="handler">The object that will handle the connection state delegate calls.</param>
	public static bool RegisterConnectionDelegate(CNGSConnectionDelegateInterface handler)
	{
		IntPtr objPtr = new IntPtr();
		CNGSErrorCode errorCode = CNGSGetObjectPtrForDelegate(NullPtr, DelegateObjects.SERVER_CONNECTION_STATUS, ref objPtr);
		if ((errorCode == CNGSErrorCode.CNGS_NO_ERROR) && (objPtr != NullPtr))
		{
			if (!serverConnectionDelegates.Contains(objPtr))
				serverConnectionDelegates.Add(objPtr);
			if (connectionDelegates.ContainsKey(objPtr))
				connectionDelegates.Remove(objPtr);
			connectionDelegates.Add(objPtr, handler);
			
			DelegateErrorCode registerStatus = CNGSConnection_RegisterDelegate(objPtr, "connect");
			if (registerStatus != DelegateErrorCode.NO_ERROR)
				return false;
			else
				return true;
		}
		return false;
	}
	
	/// Returns true if instance delegate removal is successful.
	public static bool RemoveConnectionDelegate()
	{
		pendingUnregisterConnectionDelegate.Clear();
		foreach(IntPtr delegateObjectPtr in serverConnectionDelegates)
		{
			if (CNGSConnection_UnregisterDelegate(delegateObjectPtr, "connect") == DelegateErrorCode.NO_ERROR)
				pendingUnregisterConnectionDelegate.Add(delegateObjectPtr);
		}
		
		if(serverConnectionDelegates.Count != pendingUnregisterConnectionDelegate.Count)
			return false;
		serverConnectionDelegates.Clear();
		connectionDelegates.Clear();
		return true;
	}

	/// Receives connection events to the associated IntPtr object.
	public static void ReceiveNotifyConnectionStateChanged(IntPtr objPtr, NetworkConnectionState connectionState)
	{
		CNGSConnectionDelegateInterface delegateObj;		
		if(connectionDelegates.TryGetValue(objPtr,out delegateObj))
			delegateObj.ReceiveNotifyConnectionStateChanged(new CNGSConnection(objPtr), connectionState);
	}
	#endregion // Delegate
	
	#region Constructors
    public CNGSConnection()
        : base()
    {
    }

    public CNGSConnection(System.IntPtr objPtr)
        : base(objPtr)
    {
    }
    #endregion // Constructors

    #region Public Methods
    public long GetCurrentTimeMS()
    {
        return CNGSConnection_getNetworkCurrentTimeMS(NativeObjPtr);
    }

    public long GetUptimeMS()
    {
        return CNGSConnection_getNetworkUptimeMS(NativeObjPtr);
    }

    public long GetCurrentTimeInSeconds()
    {
        return CNGSConnection_getNetworkCurrentTimeSeconds(NativeObjPtr);
    }

    public long GetUptimeInSeconds()
    {
        return CNGSConnection_getNetworkUptimeSeconds(NativeObjPtr);
    }
    #endregion // Public Methods

	#region Public Types
	/// Network connection states.
	public enum NetworkConnectionState
	{
		/// Connected online
		NETWORK_CONNECTION_CONNECTED = 0,
		
		/// Disconnected or offline
		NETWORK_CONNECTION_DISCONNECTED,
		
		/// Could not connect to the server, version error.
		NETWORK_CONNECTION_ERROR_VERSION,
		
		/// Could not connect to the server, session error.
		NETWORK_CONNECTION_ERROR_SESSION,
		
		/// Could not connect to the server, unknown error.
		NETWORK_CONNECTION_ERROR_UNKNOWN,
		
		/// Could not connect to the server, social network error.
		NETWORK_CONNECTION_ERROR_SOCIAL
	};
	
	public delegate void ConnectionDelegateMethod(CNGSConnection connection, NetworkConnectionState connectionState);
	#endregion // Public Types
}
