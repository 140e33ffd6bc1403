/*
 * Declares native calls on a remote user object, identified by its native pointer, covering social
 * network membership, friendship, presence and attribute data; only a presence refresh is
 * forwarded publicly. RemoteUserDelegateMethod gives the callback shape that receives the remote
 * user.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class CNGSRemoteUser : CNGSUser
{
	
	private const string m_ExternalFileName = "__Internal";
	
	//Delegate method definitions
	public delegate void RemoteUserDelegateMethod(CNGSRemoteUser remoteUser);

	[DllImport (m_ExternalFileName)]
	extern private static int NGSRemoteUser_GetSocialNetworkTypeMask(System.IntPtr userPtr);
	
	[DllImport (m_ExternalFileName)]
	extern private static bool NGSRemoteUser_GetIsFriendOfLocalUser(IntPtr user);
	
	public void SendFriendRequest()
	{
	}
	
	[DllImport (m_ExternalFileName)]
	extern private static bool NGSRemoteUser_IsFromSocialNetwork(IntPtr user, int type);
	
	[DllImport (m_ExternalFileName)]
	extern private static void NGSRemoteUser_PresenceRefreshStatus(System.IntPtr userPtr);
	
	/// <summary>
	/// Asks native code to refresh this user's presence status; the call returns nothing, so any
	/// updated status is not delivered through this method.
	/// </summary>
	public void PresenceRefreshStatus()
	{
		NGSRemoteUser_PresenceRefreshStatus(m_ptr);
	}
	
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode NGSRemoteUser_UnloadPublicAttributeData(System.IntPtr userPtr);
	
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode NGSRemoteUser_UnloadAllAttributeData(System.IntPtr userPtr);
	
	/// <summary>
	/// The StringBuilder is marshaled as a writable character buffer that native code can fill,
	/// with buflen sent as a separate int.
	/// </summary>
	[DllImport (m_ExternalFileName)]
	extern private static ulong NGSRemoteUser_PresenceGetStatus(System.IntPtr userPtr, System.Text.StringBuilder outValue, int buflen);
	
    [DllImport(m_ExternalFileName)]
    protected extern static CNGSServerObject.DelegateErrorCode NGSRemoteUser_RegisterDelegate(IntPtr obj, string delegateObjectName);
    
    [DllImport(m_ExternalFileName)]
    protected extern static CNGSServerObject.DelegateErrorCode NGSRemoteUser_UnregisterDelegate(IntPtr obj, string delegateObjectName);
	
	[DllImport (m_ExternalFileName)]
	extern private static IntPtr NGSRemoteUser_GetUserFromStream(string buffer, bool mergeIfExisting, bool forceCreate);
}
