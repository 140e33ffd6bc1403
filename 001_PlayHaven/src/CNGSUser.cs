/*
 * Binds native user functions, each taking the user handle first: delegate registration by object
 * name, nickname, email, avatar and lock state, typed attribute get/set within a named collection,
 * collection lookup and creation, server loads, data-freshness timestamps, and message and gift
 * sending with optional push notification details. Text results mostly come back through
 * caller-supplied StringBuilder buffers with explicit lengths. The class derives from
 * CNGSServerObject and declares UserDelegateMethod for results that pair a user with an ErrorCode.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

public class CNGSUser : CNGSServerObject
{
	private const string m_ExternalFileName = "__Internal";

	/// <summary>
	/// This is the callback shape for user results: the user concerned plus an ErrorCode status.
	/// </summary>
	public delegate void UserDelegateMethod( CNGSUser remoteUser, ErrorCode resultStatus );
    
	
	/// <summary>
	/// Delegates are identified to the native side by an object name string, and registering and
	/// unregistering use the same name.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	protected static extern DelegateErrorCode NGSUser_RegisterDelegate(IntPtr pUser, string delegateObjectName);

	[DllImport(m_ExternalFileName)]
	protected static extern DelegateErrorCode NGSUser_UnregisterDelegate(IntPtr pUser, string delegateObjectName);
	
	[DllImport(m_ExternalFileName)]
	private static extern int NGSUser_GetClientID(IntPtr userPtr);
	
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSUser_InitializeAttributesFromStorage(IntPtr userPtr);
	
	/// <summary>
	/// The caller allocates the StringBuilder and passes its capacity as buflen, and the native
	/// side writes at most that much into it; for example, new StringBuilder(64) pairs with buflen
	/// 64.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_GetNickName(IntPtr userPtr, StringBuilder outValue, int buflen);

	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_SetNickName(IntPtr pUser, string nickname);

	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_SetAsDefaultUser(IntPtr pUser);

	/// <summary>
	/// This both fills the StringBuilder and declares a string return, so the returned char* is
	/// copied and freed by the marshaller like any string return.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern string NGSUser_GetEmail(IntPtr userPtr, StringBuilder outValue, int buflen);
	
	[DllImport(m_ExternalFileName)]
	private static extern int NGSUser_GetAvatarID(IntPtr pUser);
	
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSUser_IsLocked(IntPtr user);

	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_SetLocked(IntPtr user, bool locked);
	
	/// <summary>
	/// The signed and unsigned 64-bit setters mirror each other, and collectionName selects which
	/// collection holds the attribute.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_SetIntegerAttributeValue(IntPtr pUser, string attributeName, System.Int64 value, string collectionName);
	
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_SetUIntegerAttributeValue(IntPtr pUser, string attributeName, System.UInt64 value, string collectionName);
	
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_SetStringAttributeValue(IntPtr pUser, string attributeName, string value, string collectionName);
	
	/// <summary>
	/// The ref parameter passes the address of the caller's Int64, which the native side writes in
	/// place, while the status comes back as a CNGSAttribute.ErrorCode.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_GetIntegerAttributeValue(IntPtr pUser, string attributeName, ref System.Int64 outValue, string collectionName);
	
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_GetUIntegerAttributeValue(IntPtr pUser, string attributeName, ref ulong outValue, string collectionName);
	
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_GetUtfStringAttributeValue(IntPtr pUser, string attributeName, StringBuilder outValue, int buflen, string collectionName);
	
	/// <summary>
	/// On return, the ref IntPtr holds a native attribute pointer, again alongside an error code.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_GetAttribute(IntPtr pUser, string attributeName, ref IntPtr pOutAttribute, string collectionName);

	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_AddAttribute(IntPtr pUser, IntPtr newAttribute, string collectionName);

	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_LoadPublicDataFromServer(IntPtr pUser);
	
	[DllImport(m_ExternalFileName)]
	private static extern CNGSAttribute.ErrorCode NGSUser_LoadSummaryDataFromServer(IntPtr pUser);
	
	[DllImport(m_ExternalFileName)]
	private static extern IntPtr NGSUser_GetCollection(IntPtr pUser, string collectionName);

	/// <summary>
	/// The bool chooses between a shared and an unshared collection, and the native collection
	/// pointer is returned.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern IntPtr NGSUser_CreateCollection(IntPtr pUser, string collectionName, bool sharedCollection);

	/// <summary>
	/// The message subtype crosses as its enum integer, and push notification details go in as a
	/// native pointer.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_SendMessage(IntPtr pUser, string msgString, System.UInt64 duration, CNGSMessage.MsgSubType messageType, IntPtr notifyDetails);
	
	/// <summary>
	/// One native call carries item, currency and experience fields together. SendItem,
	/// SendExperience, SendSoftCurrency and SendHardCurrency each take only the subset of these
	/// arguments named after them.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_SendGift(IntPtr user, string giftDescription, string itemIdentifier, System.Int32 quantity, System.Int64 softCurrency, System.Int64 hardCurrency, System.Int64 experience, System.UInt64 duration, bool isReceiptRequired, IntPtr notifyDetails);
	
	/// <summary>
	/// The freshness and timestamp getters all return unsigned 64-bit values taken straight from
	/// the native side.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern ulong NGSUser_GetPrivateDataFreshness(IntPtr pUser);

	[DllImport(m_ExternalFileName)]
	private static extern ulong NGSUser_GetPublicDataFreshness(IntPtr pUser);
	
	[DllImport(m_ExternalFileName)]
	private static extern ulong NGSUser_GetSummaryDataFreshness(IntPtr pUser);
	
	[DllImport(m_ExternalFileName)]
	private static extern ulong NGSUser_GetLastUploadedTimestamp(IntPtr pUser);
	
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSUser_IsLocalUser(IntPtr pUser);
	
	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_GetIDForSocialNetwork(IntPtr pUser, int socialNetwork, StringBuilder outValue, int buflen);
	
	[DllImport(m_ExternalFileName)]
	private static extern void NGSUser_GetAliasForSocialNetwork(IntPtr pUser, int socialNetwork, StringBuilder outValue, int buflen);

	/// <summary>
	/// collectionNames is marshalled as an array of C string pointers with its element count passed
	/// in numCollections.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	protected static extern string NGSUser_GetUserAsString(IntPtr pUser, [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] collectionNames, int numCollections);


	public void GetNickName(StringBuilder outValue, int buflen)
    {
    }

    public void SetNickName(string nickname)
    {
    }

    public void SetAsDefaultUser()
    {
    }

    public void SetLocked(bool locked)
    {
    }

    public void GetIDForSocialNetwork(int socialNetwork, StringBuilder outValue, int buflen)
    {
    }

    public void GetAliasForSocialNetwork(int socialNetwork, StringBuilder outValue, int buflen)
    {
    }
    
    public void SendItem(string giftDescription, string itemIdentifier, int quantity, ulong duration, CNGSPushNotificationDetails notifyDetails)
    {
    }

    public void SendExperience(string giftDescription, long experience, ulong duration, CNGSPushNotificationDetails notifyDetails)
    {
    }

    public void SendSoftCurrency(string giftDescription, long quantity, ulong duration, CNGSPushNotificationDetails notifyDetails)
    {
    }

    public void SendHardCurrency(string giftDescription, long quantity, ulong duration, CNGSPushNotificationDetails notifyDetails)
    {
    }
    
    /// <summary>
    /// The overloads narrow step by step: this one takes notification details, the next drops them,
    /// and the last also drops the message subtype.
    /// </summary>
    public void SendMessage(string msgString, ulong duration, CNGSMessage.MsgSubType messageType, CNGSPushNotificationDetails notifyDetails)
    {
    }
    public void SendMessage(string msgString, ulong duration, CNGSMessage.MsgSubType messageType)
    {
    }
    public void SendMessage(string msgString, ulong duration)
    {
    }
}
