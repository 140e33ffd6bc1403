/*
 * Holds a native push notification details object made by every constructor, whose alert message
 * and button text can be changed later through the setters, which all act on the pointer in m_ptr.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class CNGSPushNotificationDetails {
	private const string m_ExternalFileName = "__Internal";
	public System.IntPtr m_ptr;
	
	[DllImport (m_ExternalFileName)]
	extern private static System.IntPtr CNGSPushNotificationDetails_New(string alertMessage,string buttonText);
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSPushNotificationDetails_Delete(System.IntPtr ptr);
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSPushNotificationDetails_SetButtonText(System.IntPtr ptr,string buttonText);
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSPushNotificationDetails_SetAlertMessage(System.IntPtr ptr,string alertMessage);
	
	// Constructor
	public CNGSPushNotificationDetails()
	{
		// Creates the native object with an empty alert message and a null button text.
		m_ptr = CNGSPushNotificationDetails_New("",null);
	}

	public CNGSPushNotificationDetails(string alertMessage)
	{
		// Same as the two-argument form with buttonText null.
		m_ptr = CNGSPushNotificationDetails_New(alertMessage,null);
	}

	public CNGSPushNotificationDetails(string alertMessage,string buttonText)
	{
		m_ptr = CNGSPushNotificationDetails_New(alertMessage,buttonText);
	}
	
	/// <summary>
	/// Changes the text on the existing native object in place; no new native object is made.
	/// </summary>
	public void SetButtonText(string buttonText)
	{
		CNGSPushNotificationDetails_SetButtonText(m_ptr, buttonText);
	}
	
	public void SetAlertMessage(string alertMessage)
	{
		CNGSPushNotificationDetails_SetAlertMessage(m_ptr, alertMessage);
	}
}
