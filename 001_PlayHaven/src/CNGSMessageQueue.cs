using UnityEngine;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native message queue bound to one channel and recipient, set by Reset.
/// </summary>
public class CNGSMessageQueue : CNGSServerObject 
{
	private const string m_ExternalFileName = "__Internal";
	
	//Delegate method definitions
	public delegate void CNGSMessageQDelegateMethod(CNGSMessageQueue msgQ, int numMessages);
	
	/// <summary>
	/// Values are explicit so they match native numbering regardless of declaration order.
	/// </summary>
	public enum EnvelopeType {
		INVALID = 0x0000, //!< Default INVALID - also used when no METADATA indicates a manually constructed message, e.g. the message struct, alone
		
		// The standard types, handled by social privacy
		FRIENDREQUEST	= 2,	//!< The first noted notification type
		
		// Notify types of varying descriptions
		NULL			= 10,		//!< An 'empty' message, apply should do nothing other than the system types. Useful to keep the protocol flowing on the firebase path
		/// <summary>
		/// TESTMESSAGE and GENERIC_NOTIFY are both 11, so a switch cannot give them separate cases
		/// and converting 11 to a name returns either.
		/// </summary>
		TESTMESSAGE		= NULL + 1,	//!< A simple notification, no data, clients just pop up something about "you have a message in queue"
		GENERIC_NOTIFY	= NULL + 1,	//!< alias of above, the more "canonical" name
		
		// Text message types
		TEXT		= 20,										//!< A straight text message - used to be MT_TEXT
		
		// Launch URL
		LAUNCHURL		= 30,				//!< Open a browser to the url pack in the message
		/// <summary>
		/// Each sub-type is base plus one, e.g. LAUNCHURL_PROMPT is 31 and GLUGIFT is 41.
		/// </summary>
		LAUNCHURL_PROMPT= LAUNCHURL + 1,	//!< Prompt the user, and open a browser to the url pack in the json
		
		// Gifts
		GIFT		= 40,						//!< native gift
		GLUGIFT		= GIFT + 1,				//!< zenmetor gift
		
		// Bonuses
		BONUS		= 50,						//!< A 'generic raw' bonus message. Data will need to be sent to the title at some point to determine what happens.
		BONUS_SKU	= BONUS+1,				//!< Data is an SKU, don't need to do anything more than that.
		
		// A well formatted message with lots of JSON, useful for structured data
		JSON		= 100,
		
		PROMPT		= 300, //create a prompt with buttons on it, for server->client messages
		
        /// <summary>
        /// Values of 1000 and above are left for user-defined types so they never clash with
        /// built-in ones.
        /// </summary>
        CUSTOM_START			= 1000,			//!< Lots of room for future types and splitting user defined types from ours
	};
	
	[DllImport (m_ExternalFileName)]
	extern private static void CNGSMessageQ_Reset(System.IntPtr messageQ,string channelType,long channelId,string recipientType,long recipientId);
	[DllImport (m_ExternalFileName)]
	extern private static int CNGSMessageQ_GetNumMessagesToProcess(System.IntPtr messageQ);
	[DllImport (m_ExternalFileName)]
	extern private static bool CNGSMessageQ_MarkMessageForAck(System.IntPtr messageQ,long msgId);
	[DllImport (m_ExternalFileName)]
	extern private static long CNGSMessageQ_GetRecipientId(System.IntPtr messageQ);
	[DllImport (m_ExternalFileName)]
	extern private static int CNGSMessageQ_GetNumMessagesToAck(System.IntPtr messageQ);
    [DllImport(m_ExternalFileName)]
    protected extern static CNGSServerObject.DelegateErrorCode CNGSMessageQ_RegisterDelegate(IntPtr pUser, string delegateObjectName);
	[DllImport(m_ExternalFileName)]
	extern private static System.IntPtr CNGSMessageQ_GetMessageByIndex(System.IntPtr msgQ,int msgIndex);
	[DllImport(m_ExternalFileName)]
	extern private static System.IntPtr CNGSMessageQ_GetMessageById(System.IntPtr msgQ,long msgId);
	
	public CNGSMessageQueue(IntPtr ptr) : base(ptr)
	{
	}
	
	/// <summary>
	/// Rebinds the native queue to a new channel and recipient; the ids are 64-bit to match the
	/// native signature.
	/// </summary>
	public void Reset(string channelType,long channelId,string recipientType,long recipientId)
	{
		CNGSMessageQ_Reset(m_ptr,channelType,channelId,recipientType,recipientId);
	}
}
