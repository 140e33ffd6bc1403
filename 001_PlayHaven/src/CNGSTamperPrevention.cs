/*
 * Binds a native tamper-prevention store. A create call takes a path and reports, through two ref
 * bools, whether stored data existed and whether it was valid. Per-key calls set or test a digest
 * over a byte buffer with an explicit length, alongside persist and destroy calls, and every call
 * after creation takes the handle kept in m_ptr.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;


/// <summary>
/// C# wrapper for C++ CNGSTamperPrevention object
/// </summary>
public class CNGSTamperPrevention
{
	private const string m_ExternalFileName = "__Internal";
	public IntPtr m_ptr;
	
	public CNGSTamperPrevention(IntPtr ptr)
	{
	}
	
	[DllImport(m_ExternalFileName)]
    private static extern void NGS_TamperPreventionDestroy(IntPtr pTamperPreventionReference);
    
	/// <summary>
	/// The ref bools pass the addresses of the caller's variables, so both flags are written in
	/// place alongside the returned handle.
	/// </summary>
	[DllImport(m_ExternalFileName)]
    private static extern IntPtr NGS_TamperPreventionCreate(string path, ref bool outDataExisted, ref bool outDataWasValid);

	[DllImport(m_ExternalFileName)]
	private static extern bool NGS_SetDigestForKey(IntPtr pTamperPreventionReference, string key, byte[] data, int dataLen);

	/// <summary>
	/// Unlike the friend-picture buffer, the data length is passed explicitly, so callers can hash
	/// part of a larger array by passing a shorter dataLen.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern bool NGS_TestDigestForKey(IntPtr pTamperPreventionReference, string key, byte[] data, int dataLen);

	[DllImport(m_ExternalFileName)]
	private static extern bool NGS_TamperPreventionPersist(IntPtr pTamperPreventionReference);
}
