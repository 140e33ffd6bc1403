/*
 * Declares the managed side of a social-network bridge: private static extern entry points
 * resolved from "__Internal", paired with public instance methods of matching names. Nearly every
 * native function takes an instance pointer as its first argument, and the class keeps such a
 * handle in m_instPtr. The bindings cover app credentials, the player's connection state and
 * identity, the friend list read by index, leaderboard, achievement and friend-request screens,
 * score and achievement reporting, message and invitation posting, friend picture buffers, and
 * setters for alias, id and email.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;


public class CNGSSocialInterface
{
	/// <summary>
	/// With "__Internal", the runtime looks up each DllImport symbol in the running executable
	/// itself rather than in a separate library, and every extern in the class shares this
	/// constant.
	/// </summary>
	private const string m_ExternalFileName = "__Internal";
	
	/// <summary>
	/// This is the native instance handle that the externs take as their first argument; it is
	/// protected, so derived classes can reach it too.
	/// </summary>
	protected IntPtr m_instPtr;
	
	public CNGSSocialInterface(IntPtr ptr)
	{
	}

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_setAppID(IntPtr ptr, string key, string secret);
	public void SetAppID(string key, string secret)
	{
	}

	/// <summary>
	/// The enum return is marshalled as its underlying integer, so the native values must line up
	/// with the members of CNGSConst.SocialConnectionState.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern CNGSConst.SocialConnectionState NGSSocialInterface_getConnectionState(IntPtr ptr);
	
	/// <summary>
	/// For a string return, the marshaller copies the native char* into a managed string and then
	/// frees that pointer, so the native side must hand over memory allocated for that purpose; the
	/// same applies to every string-returning extern here.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern string NGSSocialInterface_getPlayerID(IntPtr ptr);
	
	[DllImport(m_ExternalFileName)]
	private static extern string NGSSocialInterface_getPlayerAlias(IntPtr ptr);
	
	[DllImport(m_ExternalFileName)]
	private static extern string NGSSocialInterface_getPlayerEmail(IntPtr ptr);
	
	[DllImport(m_ExternalFileName)]
	private static extern int NGSSocialInterface_getFriendsCount(IntPtr ptr);
	
	/// <summary>
	/// The friend getters take a plain int index, which pairs with the count returned by
	/// NGSSocialInterface_getFriendsCount.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern string NGSSocialInterface_getFriendIDAtIndex(IntPtr ptr, int index);
	
	[DllImport(m_ExternalFileName)]
	private static extern string NGSSocialInterface_getFriendNameAtIndex(IntPtr ptr, int index);

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_showLeaderboard(IntPtr ptr);
	public void ShowLeaderboard()
	{
	}

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_showAchievement(IntPtr ptr);
	public void ShowAchievement()
	{
	}

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_showFriendRequestScreen(IntPtr ptr);
	public void ShowFriendRequestScreen()
	{
	}

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_reportAchievement(IntPtr ptr, int percent, string identifier);
	public void ReportAchievement(int percent, string identifier)
	{
	}

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_reportScore(IntPtr ptr, int score, string category);
	public void ReportScore(int score, string category)
	{
	}

	/// <summary>
	/// The message goes in as a raw native pointer, not a managed object; CNGSSocialMessage exposes
	/// such a pointer in its public m_ptr field.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_postMessage(IntPtr ptr, IntPtr message);

	public void PostMessage(CNGSSocialMessage message)
	{
	}

	/// <summary>
	/// The target user is also passed as a native pointer, while the message, link, link text and
	/// image URL cross as marshalled strings.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_postMessage2(IntPtr ptr, string message, IntPtr targetUser, string link, string linkText, string imageUrl);

	/// <summary>
	/// After the instance pointer, this overload's parameter list matches
	/// NGSSocialInterface_postInvitation, not postMessage2.
	/// </summary>
	public void PostMessage(string message, string friendId, string link, string linkName, string linkCaption, string linkDescription, string imageUrl, string privacyStr)
	{
	}

	public void PostMessage(string message, CNGSUser targetUser, string link, string linkText, string imageUrl)
	{
	}

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_postInvitation(IntPtr ptr, string message, string friendId, string link, string linkName, string linkCaption, string linkDescription, string imageUrl, string privacyStr);

	public void PostInvitation(string message, string friendId, string link, string linkName, string linkCaption, string linkDescription, string imageUrl)
	{
	}

	/// <summary>
	/// The bool returns here use default marshalling, a 4-byte BOOL in which any nonzero value
	/// reads as true.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSSocialInterface_isMessageToAll(IntPtr ptr);

	[DllImport(m_ExternalFileName)]
	private static extern bool NGSSocialInterface_requestFriendPicWithID(IntPtr ptr, string uid, string imgType);

	/// <summary>
	/// The byte[] is passed as a pointer to the array's own storage, so the native side writes into
	/// memory the caller allocated. No length is passed, so the needed buffer size depends on the
	/// native code, and the int result is the only size information that comes back.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern int NGSSocialInterface_getFriendPicWithID(IntPtr ptr, string uid, byte[] picData);

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_freeFriendPicWithID(IntPtr ptr, string uid);
	public void FreeFriendPicWithID(string uid)
	{
	}

	[DllImport(m_ExternalFileName)]
	private static extern void NGSSocialInterface_freeAllFriendPics(IntPtr ptr);
	public void FreeAllFriendPics()
	{
	}
	
	/// <summary>
	/// This returns a native message pointer of the kind CNGSSocialMessage's constructor accepts.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern IntPtr NGSSocialInterface_CreateSocialNetworkMessage(IntPtr interfaceInstance);
	[DllImport(m_ExternalFileName)]
	private static extern string NGSSocialInterface_getSocialNetworkAuthority(IntPtr instance);
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSSocialInterface_addFriend(IntPtr instance, string socialName, string socialId);
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSSocialInterface_setAlias(IntPtr instance, string alias);
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSSocialInterface_setId(IntPtr instance, string userSocialNetworkId);
	[DllImport(m_ExternalFileName)]
	private static extern bool NGSSocialInterface_setEmail(IntPtr instance, string email);
}
