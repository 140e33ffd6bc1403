using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

/// <summary>
/// Static wrappers over native functions linked into the app binary; every call reaches one shared
/// native content manager, so there is no per-instance state here.
/// </summary>
public class CNGSContentManager
{
	/// <summary>
	/// "__Internal" makes DllImport resolve against the statically linked app binary, as iOS
	/// requires, rather than a separate library.
	/// </summary>
	private const string m_ExternalFileName = "__Internal";
	
	/// <summary>
	/// Declared order gives each value its integer, which must match the native side because the
	/// status is returned by value across the boundary.
	/// </summary>
	public enum ContentManagerStatus{
		CMS_UPLOADING,			/*!< Active upload */
		CMS_DOWNLOADING,		/*!< Active download */
		CMS_DELETING,			/*!< Active delete */
		CMS_IDLE,				/*!< Not busy */
		CMS_LOCK,				/*!< Under exclusive lock */
		/// <summary>
		/// NUM_CMS is a count, not a state; CMS_INVALID sits after it so it stays outside the valid
		/// range.
		/// </summary>
		NUM_CMS,				/*!< Number of valid values */
		CMS_INVALID				/*!< Invalid state */
	};
	
	/*! Queue the upload of a block of opaque data */
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSContentManager_UploadContent(string filename,byte[] pData,int dataLength);
	
	/*! Queue a download of data for the current user and the file named in filename. */
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSContentManager_GetContentSelf(string filename);
	
	/*! Queue a download of data for a friend and the file named in filename. Both the */
	/*! current game and the friend must have the same application id. Otherwise */
	/*! the friend's data will not be visible. */
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSContentManager_GetContentFriend(int friendId,string filename);
		
	/*! Get the length in bytes of the data block retrieved. */
	[DllImport (m_ExternalFileName)]
	extern private static int CNGSContentManager_GetResponseLength();
	
	/*! Pass in a buffer that is big enough to hold the file and get back the data. */
	/*! first call getResponseLength() to make sure that you have enough memory */
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSContentManager_GetResponseData(byte[] pData);
	
	/*! Queue a deletion of the data for the current user for the file provided. */
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSContentManager_DeleteContent(string filename);
	
	/*! Accessor to get the current status of the object. Atomic operation so does who */
	/*! really know what the current state is once this methos returns but, knowing the */
	/*! previous state is illuminating. */
	[DllImport (m_ExternalFileName)]
	extern private static ContentManagerStatus CNGSContentManager_getContentManagerStatus();
	
	/*! Grab an exclusive lock on the object. If any call returns TIMED_OUT then this is */
	/*! probably what you need to do. */
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSContentManager_Lock();
		
	/*! Release an exclusive lock */
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSContentManager_Unlock();
		
	/*! Returns the name of the current file getting up or downloaded or NULL if there isn't one */
	[DllImport (m_ExternalFileName)]
	extern private static string CNGSContentManager_GetCurrentFileName();
	
	/// <summary>
	/// dataLength is passed separately from the array, so it must not exceed pData.Length or the
	/// native side reads past the buffer.
	/// </summary>
	public static void UploadContent(string filename,byte[] pData,int dataLength)
	{
		CNGSContentManager_UploadContent(filename,pData,dataLength);
	}
	
	public static void GetContentSelf(string filename)
	{
		CNGSContentManager_GetContentSelf(filename);
	}

	public static void GetContentFriend(int friendId,string filename)
	{
		CNGSContentManager_GetContentFriend(friendId,filename);
	}

	/// <summary>
	/// pData must already be at least the native response length; nothing here checks or resizes
	/// it.
	/// </summary>
	public static void GetResponseData(byte[] pData)
	{		
		CNGSContentManager_GetResponseData(pData);
	}

	public static void DeleteContent(string filename)
	{
		CNGSContentManager_DeleteContent(filename);
	}

	/// <summary>
	/// Lock and Unlock are expected to be paired by the caller; nothing here releases a lock on
	/// failure.
	/// </summary>
	public static void Lock()
	{
		CNGSContentManager_Lock();
	}

	public static void Unlock()
	{
		CNGSContentManager_Unlock();
	}
	
	
}
