/*
 * Wraps a native local user account through functions bound from "__Internal", the name Unity uses
 * for native code linked into the player itself. Each public method passes the native pointer
 * m_ptr, plus any arguments, straight to one native function and returns nothing, so results show
 * up only through native state or callbacks. An int snType is passed to select the social network
 * an operation applies to.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class CNGSLocalUser : CNGSUser
{
private const string m_ExternalFileName = "__Internal";
	/// <summary>
	/// Callback shape carrying the local user, a conflicting remote user and a network type.
	/// </summary>
	public delegate void ConflictDelegateMethod(CNGSLocalUser user, CNGSRemoteUser conflictedUser, int snType);
	
	public delegate void NotificationDelegateMethod(CNGSLocalUser user);
	
	
	/// <summary>
	/// Callback shape that reports a CNGSServerObject.ErrorCode result for one social network type.
	/// </summary>
	public delegate void SocialNetworkDelegateMethod(CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType);
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode NGSLocalUser_Login(System.IntPtr userPtr, int snType);
	[DllImport (m_ExternalFileName)]
	extern private static void NGSLocalUser_Logout(System.IntPtr userPtr, int snType);
	
	public void Logout(int snType)
	{
		NGSLocalUser_Logout(m_ptr,snType);
	}
	
	/// <summary>
	/// Logs out of the given network first, then resets credentials with deleteSavedCredentials set
	/// to true, so saved credentials are cleared as well as the session.
	/// </summary>
	public void DisassociateUser(int snType)
	{
		NGSLocalUser_Logout(m_ptr,snType);
		NGSLocalUser_ResetCredentials(m_ptr, true);
	}
	
	[DllImport (m_ExternalFileName)]
	extern private static void NGSLocalUser_ResetCredentials(System.IntPtr user,bool deleteSavedCredentials);
	/// <summary>
	/// Forwards deleteSavedCredentials unchanged; DisassociateUser is the path that always passes
	/// true, and only after a logout.
	/// </summary>
	public void ResetCredentials(bool deleteSavedCredentials)
	{
		NGSLocalUser_ResetCredentials(m_ptr, deleteSavedCredentials);
	}
	
	[DllImport (m_ExternalFileName)]
	extern private static void NGSLocalUser_Reset(System.IntPtr userPtr);
	
	public void Reset(int snType)
	{
		NGSLocalUser_Reset(m_ptr);
	}
	
	[DllImport (m_ExternalFileName)]
	extern private static bool NGSLocalUser_IsAuthenticated(System.IntPtr user, int snType);
	
	[DllImport (m_ExternalFileName)]
	extern private static System.IntPtr NGSLocalUser_GetMessageQueue(System.IntPtr user);
	
	[DllImport (m_ExternalFileName)]
	extern private static void NGSLocalUser_SetMessageQueue(System.IntPtr m_ptr,System.IntPtr messageQ);
	
	
	/// <summary>
	/// messageQ must not be null: its m_ptr is read before the native call, so a null argument
	/// throws NullReferenceException without reaching native code.
	/// </summary>
	public void SetMessageQueue(CNGSMessageQueue messageQ)
	{
		NGSLocalUser_SetMessageQueue(m_ptr,messageQ.m_ptr);
	}
    [DllImport (m_ExternalFileName)]
    extern private static System.IntPtr NGSLocalUser_getFriendList(System.IntPtr userPtr);
    [DllImport (m_ExternalFileName)]
    extern private static System.IntPtr NGSLocalUser_getAllFriendsList(System.IntPtr userPtr);
    [DllImport (m_ExternalFileName)]
    extern private static CNGSServerObject.ErrorCode NGSLocalUser_LoadFriendListFromServer(System.IntPtr userPtr, int snType);
    
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode NGSLocalUser_SendAllToServer(System.IntPtr user);
	
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode NGSLocalUser_LoadPrivateDataFromServer(System.IntPtr user);
	
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode NGSLocalUser_LoadAllDataFromServer(System.IntPtr user);
	
	[DllImport (m_ExternalFileName)]
	extern private static void NGSLocalUser_PresenceSetStatus(System.IntPtr m_ptr,string newStatus);
	
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode NGSLocalUser_ResolveConflict(System.IntPtr pUser,System.IntPtr pConflictUser,bool useLocal,int snType);
	
	[DllImport (m_ExternalFileName)]
	extern private static bool NGSLocalUser_CancelLogin(System.IntPtr pUser, System.IntPtr pConflictUser, int snType);
	
	[DllImport(m_ExternalFileName)]
	extern private static bool NGSLocalUser_LoadFriendDataFromCache(System.IntPtr pUser, int snType);
	
    [DllImport(m_ExternalFileName)]
    protected extern static CNGSServerObject.DelegateErrorCode NGSLocalUser_RegisterDelegate(IntPtr obj, string delegateObjectName);
    
    [DllImport(m_ExternalFileName)]
    protected extern static CNGSServerObject.DelegateErrorCode NGSLocalUser_UnregisterDelegate(IntPtr obj, string delegateObjectName);
	
	/// <summary>
	/// The status string is handed to native code as it is, for this local user's pointer.
	/// </summary>
	public void PresenceSetStatus(string newStatus)
	{
		NGSLocalUser_PresenceSetStatus(m_ptr,newStatus);
	}
}
