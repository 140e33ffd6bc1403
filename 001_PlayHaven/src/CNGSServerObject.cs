using UnityEngine;
using System;
using System.Collections;
using System.Runtime.InteropServices;

/// <summary>
/// Base wrapper holding a native pointer; the enums below must keep the native integer order.
/// </summary>
public class CNGSServerObject 
{
	public enum DelegateErrorCode {
		NO_ERROR,                ///< Success
		NO_MEMORY,               ///< Out of memory.
		ALREADY_REGISTERED,
		NOT_FOUND
	}

	/// <summary>
	/// Values are implicit from 0 in declared order; appending is the only change that keeps
	/// existing codes.
	/// </summary>
	public enum ErrorCode {
		NO_ERROR,                 ///< Success
		NO_OP,                    ///< Returned when a request is made but there is no work to be done.
		UNKNOWN_ERROR,            ///< For unclassified errors.
		OBJECT_BUSY_READING,      ///< The object is busy being read. Retry later.
		OBJECT_BUSY_WRITING,      ///< The object is busy being written. Retry later.
		OBJECT_UNINITIALIZED,     ///< The object has not been initialized. Initialize first.
		TIMED_OUT,                ///< A timeout on the communiction has occured. Retry.
		NO_DATA,                  ///< Object exists but was initialized with no data. Abstracts accross whether the requested and missing data was returned to NGS as an exception or not.
		OBJECT_INVALID,           ///< The object is invalid because it is not the right type or it has an unknown format. 
		CANCELED,                 ///< Object was canceled before operation won't finish.
		AUTHENTICATION_FAILED,    ///< User was not authenticated.
		SESSION_ERROR,
		VERSION_INVALID,          ///< The version in the request is no longer valid.
		DISCONTINUED,
		UNIMPLEMENTED,
		SOCIAL_NETWORK_ERROR,
		INTERNAL_ERROR
	}

	//Delegate method definitions
	public delegate void ServerObjectDelegateMethod(CNGSServerObject srcObject);
	
	const string m_ExternalFileName = "__Internal";
	
	/// <summary>
	/// An empty name; nothing in this class reads it.
	/// </summary>
	protected const string GLOBAL_GAME_OBJECT_FOR_MESSAGES = "";
	/// <summary>
	/// Holds a reference to the native pointer.
	/// </summary>
	public IntPtr m_ptr;
	
	/// <summary>
	/// Holds the already registered objects...
	/// </summary>
	private static Hashtable m_delegateObjectMap = null;
	/// <summary>
	/// Both maps start null and are never created here, so any use must create them first.
	/// </summary>
	private static Hashtable m_objectMap = null;

	[DllImport (m_ExternalFileName)] 
	extern private static bool CNGSServerObject_isReady(IntPtr obj);
	
	[DllImport (m_ExternalFileName)] 
	extern private static bool CNGSServerObject_isBusyReading(IntPtr obj);
	
	[DllImport (m_ExternalFileName)] 
	extern private static bool CNGSServerObject_isValid(IntPtr obj);
	
	[DllImport (m_ExternalFileName)]
	extern private static bool CNGSServerObject_isBusyWriting(IntPtr obj);
	
	[DllImport (m_ExternalFileName)]
	extern private static bool CNGSServerObject_hasWritten(IntPtr obj);
	
	[DllImport (m_ExternalFileName)]
	extern private static bool CNGSServerObject_isBusy(IntPtr obj);
	
	// delegates
	[DllImport(m_ExternalFileName)]
	private static extern DelegateErrorCode CNGSServerObject_RegisterDelegate(IntPtr obj, string delegateObjectName);
	
	[DllImport(m_ExternalFileName)]
	private static extern DelegateErrorCode CNGSServerObject_UnregisterDelegate(IntPtr obj, string delegateObjectName);

	/// <summary>
	/// Looks up the native object that reports the given delegate events for obj (NullPtr for the
	/// service itself).
	/// </summary>
	[DllImport(m_ExternalFileName)]
	protected static extern CNGSErrorCode CNGSGetObjectPtrForDelegate(IntPtr obj, DelegateObjects delegateObject, ref IntPtr objPtr);

	/// <summary>
	/// The native null pointer.
	/// </summary>
	public static readonly IntPtr NullPtr = IntPtr.Zero;

	/// <summary>
	/// The native object this wraps.
	/// </summary>
	public IntPtr NativeObjPtr
	{
		get { return m_ptr; }
	}

	/// <summary>
	/// Creates the instance by putting an existing pointer from the native world.
	/// </summary>
	/// <param name='ptr'>
	/// Native pointer.
	/// </param>
	public CNGSServerObject( IntPtr ptr )
	{
		m_ptr = ptr;
	}

	/// <summary>
	/// A wrapper not yet bound to a native object.
	/// </summary>
	public CNGSServerObject() : this( IntPtr.Zero )
	{
	}
	
	
	/// <summary>
	/// Empty and private; it does nothing.
	/// </summary>
	private static void CNGSServerObject_InitPluginforMacOS(bool isOnDevice) {}
	
	/// <summary>
	/// Removes all the delegates that persist in the native memory related
	/// with this virtual class. Also removes all references to the
	/// Hashtable of server objects in this classe.
	/// </summary>
	public static void RemoveAllDelegates()
	{
	}

	/// <summary>
	/// Forwards the notification to the ServerObjectManager.
	/// Not used by iOS.
	/// </summary>
	/// <param name='msg'>
	/// The Message type to forward.
	/// </param>
	public static void ForwardNotification(string msg)
	{
	}
}
