/*
 * Binds a native notification object to a Unity callback target, named by game object, method and
 * message strings.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class CNGSNotifyFunctor 
{
	private const string m_ExternalFileName = "__Internal";
	public System.IntPtr m_ptr;
	
	[DllImport (m_ExternalFileName)] 
	extern private static System.IntPtr CNGSNotifyForUnity_New();
	[DllImport (m_ExternalFileName)] 
	extern private static void CNGSNotifyForUnity_SetCallBackHandler(IntPtr pNotify, string objectName, string methodName, string message);
	
	// Constructor
	public CNGSNotifyFunctor()
	{
		m_ptr = CNGSNotifyForUnity_New();
	}
	
	/// <summary>
	/// Wraps an existing native pointer without creating a new native object, unlike the
	/// parameterless constructor.
	/// </summary>
	public CNGSNotifyFunctor(IntPtr ptr) {
		m_ptr = ptr;
	}
	
	public void SetNotifyHandler(string objectName, string methodName, string message)
	{
		CNGSNotifyForUnity_SetCallBackHandler(m_ptr,objectName,methodName,message);
	}
}
