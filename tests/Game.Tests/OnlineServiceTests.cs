/*
 * Tests drive the CNGS wrapper classes against a native host library reached through "__Internal"
 * P/Invoke. Each test calls a public wrapper method, then checks what the native side holds. It
 * reads that state either through ServiceHost's host entry points or through the wrapper's own
 * private externs, which it invokes by reflection. The constructor resets the engine host before
 * every test. Connection-delegate registration is held statically in CNGSConnection, so those
 * tests remove their delegate before they finish.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The host side of the online-service stand-in (stubs/cngs): what the server and the device hold.
/// </summary>
static class ServiceHost
{
	/// <summary>
	/// Creates a native user for the avatar id and network type; tests put the result in m_ptr of
	/// either a local or a remote user wrapper.
	/// </summary>
	[DllImport("__Internal")] public static extern IntPtr cngs_host_new_user(int avatarId, int snType);
	/// <summary>
	/// Returns the credentials the host holds for the user; tests treat 0 as "deleted" and compare
	/// other values only for equality.
	/// </summary>
	[DllImport("__Internal")] public static extern int cngs_host_credentials(IntPtr user);
	/// <summary>
	/// Stores content under a friend id and file name, so GetContentFriend has something to read
	/// without that friend uploading it.
	/// </summary>
	[DllImport("__Internal")] public static extern void cngs_host_put_content(int friendId, string filename, byte[] data, int length);
	[DllImport("__Internal")] public static extern IntPtr cngs_host_new_message();
	/// <summary>
	/// Returns the text last passed to the generic alert popup.
	/// </summary>
	[DllImport("__Internal")] public static extern string cngs_host_alert();
	/// <summary>
	/// Field 0, 1 and 2 return the first, second and third strings given to SetNotifyHandler, as
	/// the functor test asserts.
	/// </summary>
	[DllImport("__Internal")] public static extern string cngs_host_notify_handler(IntPtr notify, int field);
	/// <summary>
	/// Field 0 is the alert message and field 1 the button text; on a fresh details object they
	/// come back as "" and null.
	/// </summary>
	[DllImport("__Internal")] public static extern string cngs_host_push_text(IntPtr details, int field);

	/// <summary>
	/// Calls one of the SDK's own externs that a wrapper declares privately.
	/// </summary>
	public static T Sdk<T>(Type type, string name, params object[] args)
	{
		// Static|NonPublic finds only non-public static methods, so a wrong name makes GetMethod
		// return null and Invoke throw. Out parameters the extern writes are copied back into
		// args, which ConnectionStatusObject depends on. The cast unboxes, so T must be the
		// extern's exact return type (an enum stays an enum, not int).
		return (T)type.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
	}
}

public class OnlineServiceTests
{
	/// <summary>
	/// Network type passed to every user call; tests only need it to be the same everywhere.
	/// </summary>
	const int SocialNetwork = 2;

	public OnlineServiceTests()
	{
		// xUnit builds a new instance per test, so this reset runs before each one.
		EngineHost.Reset();
	}

	/// <summary>
	/// Counts calls and keeps the last connection and state, so a test can tell whether and how
	/// this handler was invoked.
	/// </summary>
	class ConnectionHandler : CNGSConnectionDelegateInterface
	{
		public int calls;
		public CNGSConnection connection;
		public CNGSConnection.NetworkConnectionState state;

		public void ReceiveNotifyConnectionStateChanged(CNGSConnection connection, CNGSConnection.NetworkConnectionState connectionState)
		{
			calls++;
			this.connection = connection;
			state = connectionState;
		}
	}

	/// <summary>
	/// The native object that reports the connection state, as the service hands it out.
	/// </summary>
	static IntPtr ConnectionStatusObject()
	{
		// The third element is the out slot the extern fills; it starts as IntPtr.Zero and is read
		// back after the call.
		object[] args = { CNGSServerObject.NullPtr, DelegateObjects.SERVER_CONNECTION_STATUS, IntPtr.Zero };
		ServiceHost.Sdk<CNGSErrorCode>(typeof(CNGSServerObject), "CNGSGetObjectPtrForDelegate", args);
		// The returned error code is discarded; only the pointer written into args[2] is used.
		return (IntPtr)args[2];
	}

	[Fact]
	public void AConnectionHandlerGetsStateChangesWithItsConnectionUntilRemoved()
	{
		ConnectionHandler handler = new ConnectionHandler();
		Assert.True(CNGSConnection.RegisterConnectionDelegate(handler));
		IntPtr status = ConnectionStatusObject();

		// Plays the native side's callback; the handler must receive a CNGSConnection wrapping
		// exactly the pointer passed here.
		CNGSConnection.ReceiveNotifyConnectionStateChanged(status, CNGSConnection.NetworkConnectionState.NETWORK_CONNECTION_DISCONNECTED);
		Assert.Equal(status, handler.connection.NativeObjPtr);
		Assert.Equal(CNGSConnection.NetworkConnectionState.NETWORK_CONNECTION_DISCONNECTED, handler.state);

		Assert.True(CNGSConnection.RemoveConnectionDelegate());
		// After removal the notification must reach no one, so calls stays at 1 from the first
		// delivery.
		CNGSConnection.ReceiveNotifyConnectionStateChanged(status, CNGSConnection.NetworkConnectionState.NETWORK_CONNECTION_CONNECTED);
		Assert.Equal(1, handler.calls);
		// A second removal with nothing registered still reports true.
		Assert.True(CNGSConnection.RemoveConnectionDelegate());
	}

	[Fact]
	public void RegisteringAgainHandsTheConnectionToTheNewHandlerOnly()
	{
		ConnectionHandler first = new ConnectionHandler();
		ConnectionHandler second = new ConnectionHandler();
		CNGSConnection.RegisterConnectionDelegate(first);
		// The second registration replaces the first rather than adding to it.
		CNGSConnection.RegisterConnectionDelegate(second);

		CNGSConnection.ReceiveNotifyConnectionStateChanged(ConnectionStatusObject(), CNGSConnection.NetworkConnectionState.NETWORK_CONNECTION_ERROR_VERSION);
		// Removed before the asserts, so a failing assert cannot leave the delegate registered for
		// later tests.
		CNGSConnection.RemoveConnectionDelegate();
		Assert.Equal(0, first.calls);
		Assert.Equal(CNGSConnection.NetworkConnectionState.NETWORK_CONNECTION_ERROR_VERSION, second.state);
	}

	[Fact]
	public void TheNetworkClockReadsUtcTimeAndUptime()
	{
		CNGSConnection connection = new CNGSConnection();
		long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		// A window of 1000 ms allows for the time between reading `now` and the call; the seconds
		// value may be one higher if a second boundary passes.
		Assert.InRange(connection.GetCurrentTimeMS(), now, now + 1000);
		Assert.InRange(connection.GetCurrentTimeInSeconds(), now / 1000, now / 1000 + 1);

		long uptime = connection.GetUptimeMS();
		// Same window for uptime: whole seconds equal the millisecond reading divided by 1000, or
		// one more.
		Assert.InRange(connection.GetUptimeInSeconds(), uptime / 1000, uptime / 1000 + 1);
		Thread.Sleep(30);
		// After sleeping 30 ms, uptime must have advanced by at least that much.
		Assert.True(connection.GetUptimeMS() >= uptime + 30);
	}

	static byte[] Response()
	{
		// Sized from the private response-length extern, then filled by GetResponseData; the
		// response is whatever the latest Get call left, so Response must follow the Get it
		// checks.
		byte[] data = new byte[ServiceHost.Sdk<int>(typeof(CNGSContentManager), "CNGSContentManager_GetResponseLength")];
		CNGSContentManager.GetResponseData(data);
		return data;
	}

	[Fact]
	public void ContentIsStoredAndReadBackByFileNameForSelfAndFriends()
	{
		byte[] mine = { 1, 2, 3, 250 };
		byte[] friends = { 9, 8 };
		CNGSContentManager.UploadContent("progress.dat", mine, mine.Length);
		// Friend 7 gets content under the same file name, so the test can tell self and friend
		// storage apart.
		ServiceHost.cngs_host_put_content(7, "progress.dat", friends, friends.Length);

		CNGSContentManager.GetContentSelf("progress.dat");
		Assert.Equal(mine, Response());
		CNGSContentManager.GetContentFriend(7, "progress.dat");
		Assert.Equal(friends, Response());

		// Deleting the own file leaves an empty response for self but keeps the friend's copy of
		// the same name.
		CNGSContentManager.DeleteContent("progress.dat");
		CNGSContentManager.GetContentSelf("progress.dat");
		Assert.Empty(Response());
		CNGSContentManager.GetContentFriend(7, "progress.dat");
		Assert.Equal(friends, Response());
	}

	[Fact]
	public void LockHoldsTheContentManagerUntilUnlock()
	{
		CNGSContentManager.Lock();
		// Status is read through the private extern; Lock must give CMS_LOCK and Unlock must
		// return it to CMS_IDLE.
		Assert.Equal(CNGSContentManager.ContentManagerStatus.CMS_LOCK, ServiceHost.Sdk<CNGSContentManager.ContentManagerStatus>(typeof(CNGSContentManager), "CNGSContentManager_getContentManagerStatus"));
		CNGSContentManager.Unlock();
		Assert.Equal(CNGSContentManager.ContentManagerStatus.CMS_IDLE, ServiceHost.Sdk<CNGSContentManager.ContentManagerStatus>(typeof(CNGSContentManager), "CNGSContentManager_getContentManagerStatus"));
	}

	static bool LoggedIn(CNGSLocalUser user)
	{
		// Passes the raw pointer and network type straight to the private authentication extern.
		return ServiceHost.Sdk<bool>(typeof(CNGSLocalUser), "NGSLocalUser_IsAuthenticated", user.m_ptr, SocialNetwork);
	}

	[Fact]
	public void LogoutKeepsTheCredentialsAndDisassociatingDeletesThem()
	{
		// A host-made user starts logged in with saved credentials; their value is kept to show
		// Logout leaves them unchanged.
		CNGSLocalUser user = new CNGSLocalUser { m_ptr = ServiceHost.cngs_host_new_user(1, SocialNetwork) };
		int credentials = ServiceHost.cngs_host_credentials(user.m_ptr);
		user.Logout(SocialNetwork);
		Assert.False(LoggedIn(user));
		Assert.Equal(credentials, ServiceHost.cngs_host_credentials(user.m_ptr));

		// A second user, so disassociation is checked on credentials that Logout has not touched.
		CNGSLocalUser other = new CNGSLocalUser { m_ptr = ServiceHost.cngs_host_new_user(2, SocialNetwork) };
		other.DisassociateUser(SocialNetwork);
		Assert.False(LoggedIn(other));
		Assert.Equal(0, ServiceHost.cngs_host_credentials(other.m_ptr));
	}

	[Fact]
	public void ResetCredentialsDeletesTheSavedOnesOnlyWhenAsked()
	{
		CNGSLocalUser user = new CNGSLocalUser { m_ptr = ServiceHost.cngs_host_new_user(3, SocialNetwork) };
		// With false the saved credentials stay (non-zero); with true they are cleared to 0.
		user.ResetCredentials(false);
		int saved = ServiceHost.cngs_host_credentials(user.m_ptr);
		Assert.NotEqual(0, saved);
		user.ResetCredentials(true);
		Assert.Equal(0, ServiceHost.cngs_host_credentials(user.m_ptr));
	}

	[Fact]
	public void ALocalUserKeepsItsMessageQueueUntilReset()
	{
		CNGSLocalUser user = new CNGSLocalUser { m_ptr = ServiceHost.cngs_host_new_user(4, SocialNetwork) };
		// Built through the private CNGS factory; the last id is the recipient id, as the Reset
		// test below shows with 42.
		CNGSMessageQueue queue = new CNGSMessageQueue(ServiceHost.Sdk<IntPtr>(typeof(CNGS), "NGS_CreateMessageQueue", "user", 4L, "user", 4L));
		user.SetMessageQueue(queue);
		Assert.Equal(queue.m_ptr, ServiceHost.Sdk<IntPtr>(typeof(CNGSLocalUser), "NGSLocalUser_GetMessageQueue", user.m_ptr));

		// Reset detaches the queue (the native pointer reads back as zero) and also logs the user
		// out.
		user.Reset(SocialNetwork);
		Assert.Equal(IntPtr.Zero, ServiceHost.Sdk<IntPtr>(typeof(CNGSLocalUser), "NGSLocalUser_GetMessageQueue", user.m_ptr));
		Assert.False(LoggedIn(user));
	}

	static string Presence(CNGSRemoteUser user)
	{
		StringBuilder status = new StringBuilder(64);
		// The builder's capacity 64 is passed as the buffer size; the extern's return value is
		// ignored.
		ServiceHost.Sdk<ulong>(typeof(CNGSRemoteUser), "NGSRemoteUser_PresenceGetStatus", user.m_ptr, status, status.Capacity);
		return status.ToString();
	}

	[Fact]
	public void AFriendSeesThePresenceStatusOnlyAfterRefreshing()
	{
		CNGSLocalUser user = new CNGSLocalUser { m_ptr = ServiceHost.cngs_host_new_user(5, SocialNetwork) };
		// Same avatar id 5 as the local user, so this remote wrapper views that same player.
		CNGSRemoteUser seenByFriend = new CNGSRemoteUser { m_ptr = ServiceHost.cngs_host_new_user(5, SocialNetwork) };
		user.PresenceSetStatus("On mission 3");
		// Until PresenceRefreshStatus runs, the friend still reads an empty status.
		Assert.Equal("", Presence(seenByFriend));
		seenByFriend.PresenceRefreshStatus();
		Assert.Equal("On mission 3", Presence(seenByFriend));
	}

	[Fact]
	public void ARemoteUserListAddsAlwaysOrOnlyWhenAbsent()
	{
		// The list is created through its private native constructor.
		CNGSRemoteUserList list = new CNGSRemoteUserList(ServiceHost.Sdk<IntPtr>(typeof(CNGSRemoteUserList), "CNGSRemoteUserList_new"));
		CNGSRemoteUser friend = new CNGSRemoteUser { m_ptr = ServiceHost.cngs_host_new_user(6, SocialNetwork) };
		CNGSRemoteUser other = new CNGSRemoteUser { m_ptr = ServiceHost.cngs_host_new_user(7, SocialNetwork) };
		// friend is added twice unconditionally, the conditional add of friend is skipped, and
		// other is added: size 3 with other at index 2.
		list.AddRemoteUser(friend);
		list.AddRemoteUser(friend);
		list.AddRemoteUserIfNotAlreadyInList(friend);
		list.AddRemoteUserIfNotAlreadyInList(other);

		Assert.Equal(3, ServiceHost.Sdk<int>(typeof(CNGSRemoteUserList), "CNGSRemoteUserList_size", list.m_ptr));
		Assert.Equal(other.m_ptr, ServiceHost.Sdk<IntPtr>(typeof(CNGSRemoteUserList), "CNGSRemoteUserList_getElementAt", list.m_ptr, 2));
	}

	[Fact]
	public void AckMarksTheMessageAcknowledged()
	{
		// A host-made message starts unacknowledged.
		CNGSMessage message = new CNGSMessage(ServiceHost.cngs_host_new_message());
		Assert.False(ServiceHost.Sdk<bool>(typeof(CNGSMessage), "CNGSMessage_IsAcked", message.m_instPtr));
		message.Ack();
		Assert.True(ServiceHost.Sdk<bool>(typeof(CNGSMessage), "CNGSMessage_IsAcked", message.m_instPtr));
	}

	[Fact]
	public void ResetRebindsTheMessageQueueToTheNewRecipient()
	{
		CNGSMessageQueue queue = new CNGSMessageQueue(ServiceHost.Sdk<IntPtr>(typeof(CNGS), "NGS_CreateMessageQueue", "user", 1L, "user", 1L));
		// Reset rebinds the same native queue; the recipient id read back must be the new 42.
		queue.Reset("user", 1L, "user", 42L);
		Assert.Equal(42L, ServiceHost.Sdk<long>(typeof(CNGSMessageQueue), "CNGSMessageQ_GetRecipientId", queue.m_ptr));
	}

	[Fact]
	public void ANotifyFunctorKeepsTheObjectAndMethodItCallsBack()
	{
		CNGSNotifyFunctor functor = new CNGSNotifyFunctor();
		// The host keeps the three strings in call order, read back by field index 0, 1 and 2.
		functor.SetNotifyHandler("GServeManager", "OnFriendsLoaded", "friends");
		Assert.Equal("GServeManager", ServiceHost.cngs_host_notify_handler(functor.m_ptr, 0));
		Assert.Equal("OnFriendsLoaded", ServiceHost.cngs_host_notify_handler(functor.m_ptr, 1));
		Assert.Equal("friends", ServiceHost.cngs_host_notify_handler(functor.m_ptr, 2));
	}

	[Fact]
	public void TheGenericAlertShowsItsMessage()
	{
		CNGSPlatform.ShowGenericAlertPopup("The server is down");
		Assert.Equal("The server is down", ServiceHost.cngs_host_alert());
	}

	[Fact]
	public void PushNotificationDetailsKeepTheirTexts()
	{
		CNGSPushNotificationDetails details = new CNGSPushNotificationDetails();
		Assert.Equal("", ServiceHost.cngs_host_push_text(details.m_ptr, 0));
		// A fresh details object has an empty alert message but a null button text.
		Assert.Null(ServiceHost.cngs_host_push_text(details.m_ptr, 1));
		details.SetAlertMessage("A gift arrived");
		details.SetButtonText("Open");
		Assert.Equal("A gift arrived", ServiceHost.cngs_host_push_text(details.m_ptr, 0));
		Assert.Equal("Open", ServiceHost.cngs_host_push_text(details.m_ptr, 1));

		// The two-argument constructor sets alert message and button text at once.
		CNGSPushNotificationDetails withButton = new CNGSPushNotificationDetails("Come back", "Play");
		Assert.Equal("Come back", ServiceHost.cngs_host_push_text(withButton.m_ptr, 0));
		Assert.Equal("Play", ServiceHost.cngs_host_push_text(withButton.m_ptr, 1));
	}

	[Fact]
	public void APropsHealthIsSavedWithMissionProgressAndLoadedBackUnchanged()
	{
		// Health is set before the object activates, as a loaded scene would have it before its
		// components wake.
		SaveableInteractiveProp saveable = Scene.Place<SaveableInteractiveProp>("Crate", s => s.GetComponent<InteractiveProp>().health = 37.3f);
		InteractiveProp prop = saveable.GetComponent<InteractiveProp>();
		CNGSAttribute attribute = new CNGSAttribute("crate", "0");
		CNGSAttribute.ErrorCode error = CNGSAttribute.ErrorCode.NO_ERROR;

		// Save writes into the attribute; health is then changed to 5 so Load must restore 37.3
		// exactly. The error code is passed by ref and never checked.
		saveable.SaveMissionProgress(attribute, ref error);
		prop.health = 5.0f;
		saveable.LoadMissionProgress(attribute, ref error);
		Assert.Equal(37.3f, prop.health);
	}
}
