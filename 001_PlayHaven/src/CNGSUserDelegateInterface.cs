/// <summary>
/// Load results for a user's summary, public and private data, plus tamper detection. Check
/// resultStatus before reading the loaded data.
/// </summary>
public interface CNGSUserDelegateInterface
{
    /// Notification that the summary data has been loaded from the server.
    void ReceiveNotifySummaryDataLoadedFromServer(CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus);

    /// Notification that the privileged (public) data has been loaded from the server.
    void ReceiveNotifyPublicDataLoadedFromServer(CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus);

    /// Notification that the privileged (private) data has been loaded from the server.
    void ReceiveNotifyPrivateDataLoadedFromServer(CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus);

    /// Notification that the user has experienced tampering.
    void ReceiveNotifyTamperingDetected(CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus);
}
