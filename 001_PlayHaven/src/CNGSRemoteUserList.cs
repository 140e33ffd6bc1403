/*
 * Wraps a native list of remote users, with native calls declared for indexing, sizing, lookup by
 * id, creation, destruction and server loads. The constructor only stores an existing pointer
 * through CNGSServerObject, and the two public add methods pass this list's pointer and the user's
 * pointer to native code.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class CNGSRemoteUserList : CNGSServerObject 
{
	private const string m_ExternalFileName = "__Internal";
	private bool managedLocally = false;
	
	[DllImport (m_ExternalFileName)]
	extern private static System.IntPtr CNGSRemoteUserList_getElementAt(System.IntPtr pList,int index);
	[DllImport (m_ExternalFileName)]
	extern private static int CNGSRemoteUserList_size(System.IntPtr pList);
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSRemoteUserList_addRemoteUser(System.IntPtr pList,System.IntPtr pRemoteUser);
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSRemoteUserList_addRemoteUserIfNotAlreadyInList(System.IntPtr pList,System.IntPtr pRemoteUser);
	[DllImport (m_ExternalFileName)]
	extern private static System.IntPtr CNGSRemoteUserList_findRemoteUserByID(System.IntPtr pList,int avatarID);
	[DllImport (m_ExternalFileName)]
	extern private static System.IntPtr CNGSRemoteUserList_new();
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSRemoteUserList_destroy(System.IntPtr pList);
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode CNGSRemoteUserList_LoadSummaryDataFromServer(System.IntPtr obj);
	[DllImport (m_ExternalFileName)]
	extern private static CNGSServerObject.ErrorCode CNGSRemoteUserList_LoadPublicDataFromServer(System.IntPtr obj);
	
	/// <summary>
	/// No native list is created here, so ptr must already point to a native list for the add
	/// methods to act on.
	/// </summary>
	public CNGSRemoteUserList(IntPtr ptr) : base(ptr)
	{
	}
	
	public void AddRemoteUser(CNGSRemoteUser remoteUser)
	{
		CNGSRemoteUserList_addRemoteUser(m_ptr, remoteUser.m_ptr);
	}
	
	/// <summary>
	/// Differs from AddRemoteUser only in the native entry point called; a null remoteUser throws
	/// NullReferenceException before native code runs.
	/// </summary>
	public void AddRemoteUserIfNotAlreadyInList(CNGSRemoteUser remoteUser)
	{
		CNGSRemoteUserList_addRemoteUserIfNotAlreadyInList(m_ptr, remoteUser.m_ptr);
	}
}
