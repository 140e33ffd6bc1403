using UnityEngine;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Thin handle over a native message; m_instPtr is not owned here and nothing frees it.
/// </summary>
public class CNGSMessage 
{
	private const string m_ExternalFileName = "__Internal";
	
	public IntPtr m_instPtr;
	
	/// <summary>
	/// Integer order must match the native enum, since values come back by value from the native
	/// getters.
	/// </summary>
	public enum PriorityType {
		IMMEDIATE,	//!< Client MUST notify SP that msg has arrived, regardless of visibility state of calling app.
		MENU,		//!< Client MUST notify SP when in "main menu", but may queue this message up otherwise.
		LAUNCH_ONLY,//!< Client MUST notify SP on app launch. I.e. don't read this after a resume.
		RESUME,		//!< As LAUNCH_ONLY, but also notify after a resume.
		DEFERRED	//!< Client SHOULD notify SP that the msg has arrived, but it may be queued for later processing using processMessageQueueWithBlock:.
	};
	
	public enum TargetLayerType {
		CLIENT,
		SYSTEM
	};
	
	/// <summary>
	/// Same ordering rule as PriorityType; appending is the only change that keeps existing values.
	/// </summary>
	public enum MsgSubType {
		IGNORED,		//!< Message is one that the client doesn't understand, either an unknown type, or one the client isn't interested in getting.
		INVALID,		//!< Client doesn't understand this type of message, or not initialized properly.
		BASE,			//!< Like INVALID, but message has been applied.
		TEXT,			//!< Text message
		AWARD,			//!< Comes with a reward? Maybe set on completions?
		CUSTOM,			//!< Client-defined message type
		GIFT,			//!< SP declared message as a "gift"
		LAUNCH_URL,		//!< MESSAGE_TYPE_JSON, "url":"<url>" Applied by opening a browser to the url pack in the json
		PROMPT,			//!< MESSAGE_TYPE_JSON, "subtype":1, "url":"<url>" Applied by prompting-then-opening a browser to the url pack in the json
		MSG_MULTIPLE
	
	};
	[DllImport(m_ExternalFileName)]
	extern private static IntPtr CNGSMessage_GetSender(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static int CNGSMessage_CheckTime(IntPtr msg, long inputTime);
	[DllImport(m_ExternalFileName)] extern private static bool CNGSMessage_Apply(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static bool CNGSMessage_IsAcked(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static void CNGSMessage_Ack(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static long CNGSMessage_GetId(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static string CNGSMessage_GetMsgAsString(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static string CNGSMessage_GetMessageText(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static CNGSMessage.PriorityType CNGSMessage_GetPriority(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static CNGSMessage.TargetLayerType CNGSMessage_GetTargetLayer(IntPtr msg);
	[DllImport(m_ExternalFileName)] extern private static CNGSMessage.MsgSubType CNGSMessage_GetMessageSubType(IntPtr msg); 
	
	// Constructor
	public CNGSMessage( IntPtr ptr )
	{
		m_instPtr = ptr;
	}	

	/// <summary>
	/// A message not yet bound to a native one.
	/// </summary>
	public CNGSMessage() : this( IntPtr.Zero )
	{
	}

	/// <summary>
	/// Acknowledges on the native side only; this wrapper keeps no acked flag of its own.
	/// </summary>
	public void Ack()
	{
		CNGSMessage_Ack(m_instPtr);
	}
}
