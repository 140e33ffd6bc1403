/*
 * A MonoBehaviour that exercises Gserve through Unity's lifecycle. Awake runs once before the
 * first Update, and Update runs every frame. OnApplicationPause and OnApplicationQuit follow the
 * app being suspended and exiting, and OnGUI may be called several times per frame. Separate test
 * methods cover gifts, credentials, content, profile data, friends and four social networks.
 * Shared state includes the network interfaces and their ids, two notification handlers, friend
 * tables and download bookkeeping.
 */
using UnityEngine;
using System.Collections;

public class TESTGServer:MonoBehaviour
{
	
	private static int GAME_APP_ID = 0;

	/// <summary>
	/// The three version parts are separate static strings with no initializer, so each is null
	/// until assigned.
	/// </summary>
	private static string GAME_VERSION_MAJOR;
	private static string GAME_VERSION_MINOR;
	private static string GAME_VERSION_MICRO;

	private static string GAME_SERVER_URL;

	private static string DEBUG_DOWNLOAD_SERVERURL;

	private static string GOFFER_SERVER_URL;

	/// <summary>
	/// Public static, so other classes can read it as TESTGServer.FACEBOOK_APP_ID without an
	/// instance.
	/// </summary>
	public static string FACEBOOK_APP_ID;
	public static string TWITTER_APP_ID;

	/// <summary>
	/// Key and secret fields come in pairs per network. Like the other static strings, they are
	/// null until assigned.
	/// </summary>
	public static string TWITTER_CONSUMER_KEY;
	public static string TWITTER_CONSUMER_SECRETE;

	public static string MYSPACE_CONSUMER_KEY;
	public static string MYSPACE_CONSUMER_SECRETE;

	//-------------------------------------------------------------------------
	private GUIStyle labelStyle;

	//-------------------------------------------------------------------------
	public struct TESTAttributeData
	{
		public string m_name;
		public long m_score;
		public long m_level;
	}
	/// <summary>
	/// A struct field, so the data lives inline in this component. Members can be set in place, for
	/// example attributeData.m_score = 10, while copying attributeData into a local gives an
	/// independent copy.
	/// </summary>
	private TESTAttributeData attributeData;
	private CNGSRemoteUserList friendList;
	int selectedFriend;

	//-------------------------------------------------------------------------
	private CNGSSocialInterface gamecenter;
	/// <summary>
	/// One CNGSSocialInterface per network, each null until assigned.
	/// </summary>
	private CNGSSocialInterface facebook;
	private CNGSSocialInterface twitter;
	private CNGSSocialInterface myspace;

	//-------------------------------------------------------------------------
	private int gamecenterNetworkId;
	private int facebookNetworkId;
	private int zenmetorNetworkId;
	private int twitterNetworkId;
	private int openfeintNetworkId;
	private int myspaceNetworkId;	

	//-------------------------------------------------------------------------
	public static CNGSMessageQueue messageQueue;
	
	//-------------------------------------------------------------------------
	private int tabIndex;
	private string[] tabStrings;

	//-------------------------------------------------------------------------
	private int friendListType;
	private string[] tableFriendList;
	private bool[] toggleFriends;
	private string[] friendStatus;

	//-------------------------------------------------------------------------
	private string gameLink;
	private string linkName;
	private string linkCaption;
	private string linkDescription;
	private string messageText;
	private string imageUrl;
	//-------------------------------------------------------------------------
	private string PUSHNOTIFICATION_KEY;
	private string PUSHNOTIFICATION_SECRET;

	//-------------------------------------------------------------------------	
	private TESTCustomNotificationHandler notifier;
	/// <summary>
	/// FriendNotifier handles only the user-data and tampering callbacks. The notifier field above,
	/// a TESTCustomNotificationHandler, also handles the local-user login and session callbacks.
	/// </summary>
	private FriendNotifier testNotifier;

	//-------------------------------------------------------------------------
	private string directFilename;
	private string directUri;
	/// <summary>
	/// A non-generic Hashtable whose keys and values are typed object, so each read needs a cast. A
	/// missing key gives null rather than an exception.
	/// </summary>
	private Hashtable downloadImages;
	private string selectedDownloadPath;
	private int selectedOfferIndex;
	private string tempFilename;

	/// <summary>
	/// These are strings, while TESTAttributeData stores m_level and m_score as long. Moving a
	/// value between them needs a conversion such as long.TryParse, which turns "12" into 12 and
	/// returns false instead of throwing on "abc".
	/// </summary>
	private string tmpLevel;
	private string tmpScore;
	private string tmpXp;

	//-------------------------------------------------------------------------
	private bool waitingForReadToComplete;
	private bool newData;
	private bool newPresenceSet;
	/// <summary>
	/// Also a Hashtable, so the same cast and missing-key rules as downloadImages apply.
	/// </summary>
	private Hashtable friendPicHash;

	//-------------------------------------------------------------------------
	private void Awake( )
	{
	}

	//-------------------------------------------------------------------------
	private void HandleGeneralGserveMessage(string msg)
	{
	}		
	
	//-------------------------------------------------------------------------
	private void Update( )
	{
	}
	
	//-------------------------------------------------------------------------
	private void OnApplicationPause( bool pause )
	{
	}
		
	//-------------------------------------------------------------------------
	private void OnApplicationQuit( )
	{
	}
		
	//-------------------------------------------------------------------------
	private void UpdateDeviceOrientation( )
	{
	}

	//-------------------------------------------------------------------------
	private void OnGUI( )
	{
	}

	
	//-------------------------------------------------------------------------
	private void GiftTest( )
	{	
	}
	
	//-------------------------------------------------------------------------
	private void CredentialsTest( )
	{		
	}
	
	//-------------------------------------------------------------------------
	private void ContentTest( )
	{
	}
	
	//-------------------------------------------------------------------------
	private void ProfileDataTest( )
	{
	}
	
	//-------------------------------------------------------------------------
	private void LoadFriendsPic( string uid)
	{
	}
	
	//-------------------------------------------------------------------------
	private void FriendsListTest( )
	{
	}
	
	//-------------------------------------------------------------------------
	private void GameCenterTest( )
	{
	}
	
	//-------------------------------------------------------------------------
	private void FacebookTest( )
	{
	}
	
	//-------------------------------------------------------------------------
	private void TwitterTest( )
	{
	}
	
	//-------------------------------------------------------------------------
	private void MySpaceTest( )
	{
	}

	//-------------------------------------------------------------------------
	void gotConflictUser(CNGSUser user, CNGSServerObject.ErrorCode err)
	{
	}
}
