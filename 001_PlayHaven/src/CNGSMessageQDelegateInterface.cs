/// <summary>
/// Callbacks from a CNGSMessageQueue. numMessages gives how many messages the finished batch held.
/// </summary>
public interface CNGSMessageQDelegateInterface
{
    /// Notification that the server queue message queue has finished receiving new messages from the server.
    void ReceiveNotifyMessagesReceived(CNGSMessageQueue msgQ, int numMessages);
    
    /// Notification that the server queue has finished sending messages to the server. This is an optimization hook for the application to clean up any data used by the outgoing message queue.
    void ReceiveNotifyOutgoingMessagesSent(CNGSMessageQueue msgQ, int numMessages);
}
