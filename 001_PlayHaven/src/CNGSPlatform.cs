/*
 * Declares native platform queries for social interfaces and availability; only the generic alert
 * popup is exposed publicly, as a static pass-through.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class CNGSPlatform
{
const string m_ExternalFileName = "__Internal";

	[DllImport (m_ExternalFileName)]
	extern private static bool NGSPlatform_isGameCenterAvailable();
	
	[DllImport (m_ExternalFileName)]
	extern private static IntPtr NGSPlatform_getSocialInterface(int type);
	
	[DllImport (m_ExternalFileName)]
	extern private static int NGSPlatform_getNumSocialInterfaces();
	
	[DllImport (m_ExternalFileName)]
	extern private static IntPtr NGSPlatform_createSocialInterface(string typeToken, bool customInterface);
	
	[DllImport (m_ExternalFileName)]
	extern private static int NGSPlatform_addSocialInterface(IntPtr socialInterfaceNativeReference);


	[DllImport (m_ExternalFileName)]
	extern private static void NGSPlatform_showGenericAlertPopup(string alertMessage);
	
	
	/// <summary>
	/// Shows a native alert with the given text; nothing is returned, so the caller gets no signal
	/// of when or whether it is dismissed.
	/// </summary>
	public static void ShowGenericAlertPopup(string alertMessage)
	{
		NGSPlatform_showGenericAlertPopup(alertMessage);
	}
	
}
