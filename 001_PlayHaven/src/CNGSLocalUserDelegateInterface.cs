using UnityEngine;

/// <summary>
/// Callbacks for local user login, friend list, session and logout events. Most carry snType, an
/// int identifying the social network involved, and login, friend list and per-network logout also
/// pass a CNGSServerObject.ErrorCode. Check that code before trusting the user passed alongside.
/// ReceiveNotifySessionInvalid and ReceiveNotifyLoggedOutOfAllNetworks carry no network id, only
/// the local user.
/// </summary>
public interface CNGSLocalUserDelegateInterface
{
    /// Notification that a social network was logged in. The application should not try to perform login attempts for a social network until this notification is receive - even if an associated localUser is already returned.
    void ReceiveNotifyUserLogin(CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType);

    /// Notification that the social or game friend list has been updated and is available.
    void ReceiveNotifyFriendListUpdated(CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType);

    /// Notification that the local user has changed.
    void ReceiveNotifyUserChanged(CNGSLocalUser user, CNGSRemoteUser alternateUser, int snType);

    /// Notification that the user has experienced a session invalid condition. The application should stop gameplay, disable UI action, and disconnect from the social network - returning to an initial login state - to avoid data tampering.
    void ReceiveNotifySessionInvalid(CNGSLocalUser user);

    /// Notification that the user has experienced a session conflict. The application should stop gameplay, disable UI action, and disconnect from all social networks. applications should notify the user about this session conflict, and possibly allow them to 'mark' which user to proceed with as the master user.
    void ReceiveNotifySessionConflict(CNGSLocalUser user, CNGSRemoteUser serverVersionUser, int snType);

    /// Notification that the user has an avatar conflict upon merging two users together. The application should allow the client to specify the avatar to use.
    void ReceiveNotifyAvatarConflict(CNGSLocalUser user, CNGSRemoteUser alternateAvatarUser, int snType);

    /// Notification that the client has logged out of the identified social network successfully.
    void ReceiveNotifyLoggedOutOfNetwork(CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType);

    /// Notification that the client has returned from a logout operation successfully. This allows the client to reset the UI state.
    void ReceiveNotifyLoggedOutOfAllNetworks(CNGSLocalUser user);
}
