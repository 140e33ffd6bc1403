/*
 * Implements both Gserve callback interfaces, so one object receives the per-user data-loading and
 * tampering notifications as well as the local-user notifications for login, friend list, user
 * change, logout, session and avatar conflict. Its public fields expose login and notification
 * text, message counters and test flags to TESTGServer, which keeps an instance as notifier.
 */
using UnityEngine;

public class TESTCustomNotificationHandler:CNGSUserDelegateInterface,CNGSLocalUserDelegateInterface
{
	//-------------------------------------------------------------------------
	public bool[] loginState;
	/// <summary>
	/// loginMessage sits beside the loginState flags above. Like every array field here it has no
	/// initializer, so it stays null until an array is assigned and must be created before use.
	/// </summary>
	public string[] loginMessage;
	public string[] notifyMessage;
	/// <summary>
	/// Starts at 0. Indexing notifyMessage with this value or with notifyMsgIndex needs the array
	/// assigned and the value below its Length, or an IndexOutOfRangeException is thrown.
	/// </summary>
	public int notifyMessageCount;
	public int notifyMsgIndex;
	/// <summary>
	/// Public bool flags that start false. Because they are plain fields rather than properties,
	/// outside code can set them directly, as TESTGServer can through its notifier reference.
	/// </summary>
	public bool dataTestProccessing;
	public bool loadAllFriendsData;
	//-------------------------------------------------------------------------
	public bool contentProccessing;
	/// <summary>
	/// These strings have no initializer, so both read as null until text is assigned.
	/// Concatenating a null string with + gives an empty string rather than throwing.
	/// </summary>
	public string contentTestMessage;
	public string contentText;	
	
	//-------------------------------------------------------------------------
	private static CNGSMessageQueue.CNGSMessageQDelegateMethod runCallbacks;
	
	//-------------------------------------------------------------------------
	public void setNotifyMessage( string msg )
	{
	}
	
	//-------------------------------------------------------------------------
	public void ReceiveNotifySummaryDataLoadedFromServer( CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus )
	{
	}

	//-------------------------------------------------------------------------	
	public void ReceiveNotifyPublicDataLoadedFromServer( CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus )
	{
	}

	//-------------------------------------------------------------------------
	public void ReceiveNotifyPrivateDataLoadedFromServer( CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus )
	{
	}
	//-------------------------------------------------------------------------
	public void ReceiveNotifyUserLogin( CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType )
	{
	}
	
	//-------------------------------------------------------------------------
	public void ReceiveNotifyFriendListUpdated(CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType)
	{
	}
	
	//-------------------------------------------------------------------------
	public void ReceiveNotifyUserChanged( CNGSLocalUser user, CNGSRemoteUser newUser, int snType )
	{
	}

	//-------------------------------------------------------------------------
	public void ReceiveNotifyLoggedOutOfNetwork( CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType )
	{
	}
	
	//-------------------------------------------------------------------------
	public void ReceiveNotifyLoggedOutOfAllNetworks( CNGSLocalUser user )
	{
	}
	
	//-------------------------------------------------------------------------
	public void ReceiveNotifySessionInvalid(CNGSLocalUser user)
	{
	}
	
	//-------------------------------------------------------------------------
	public void ReceiveNotifySessionConflict( CNGSLocalUser user, CNGSRemoteUser serverVersionUser, int snType)
	{
	}
	
	//-------------------------------------------------------------------------
	public void ReceiveNotifyAvatarConflict( CNGSLocalUser user, CNGSRemoteUser alternateAvatarUser, int snType)
	{
	}

	//-------------------------------------------------------------------------
	public void ReceiveNotifyTamperingDetected( CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus )
	{
	}

	//-------------------------------------------------------------------------
	private static void runAllCNGSMessageCallbacks( CNGSMessageQueue inMessageQueue, int numMessages )
	{
	}
}
