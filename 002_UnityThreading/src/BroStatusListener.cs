

/// <summary>
/// Callback interface that receives a BroStatusEvent through StatusChanged when a status changes.
/// </summary>
public interface BroStatusListener
{
	void StatusChanged(BroStatusEvent e);
}
