/// <summary>
/// Completion callbacks for server object transfers, added to the base delegate contract.
/// </summary>
public interface CNGSServerObjectDelegateInterface : CNGSBaseDelegateInterface 
{
    /// Notification that the currently associated object has finished sending its data to the server.
    void ReceiveNotifyObjectFinishedSendToServer(CNGSServerObject srcObject);
    
    /// Notification that the currently associated object has finished retrieving its data from the server.
    void ReceiveNotifyObjectFinishedGetFromServer(CNGSServerObject srcObject);
}
