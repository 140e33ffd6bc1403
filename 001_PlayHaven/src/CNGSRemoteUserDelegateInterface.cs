/// <summary>
/// Raised on a remote user whenever their online presence changes.
/// </summary>
public interface CNGSRemoteUserDelegateInterface
{
    /// Notification that the remote user (friend) has changed their online/offline status.
    void ReceiveNotifyFriendChangedPresenceStatus(CNGSRemoteUser srcUser);
}
