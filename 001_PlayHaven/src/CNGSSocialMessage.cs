/*
 * Binds native functions that delete a social message and set string key/value parameters on it,
 * each addressed through the public m_ptr handle.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class CNGSSocialMessage
{
	private const string m_ExternalFileName = "__Internal";

	public IntPtr m_ptr;
	

	public CNGSSocialMessage(IntPtr socialMessageReference)
	{
	}
	
    [DllImport(m_ExternalFileName)]
    private static extern void CNGSSocialMessage_Delete(IntPtr ptr);
	
	[DllImport(m_ExternalFileName)]
	private static extern bool CNGSSocialMessage_SetParam(IntPtr ptr, string key, string value);
}
