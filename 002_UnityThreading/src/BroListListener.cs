

/// <summary>
/// Callback interface that receives a BroListEvent through ListChanged when a Bro list changes.
/// </summary>
public interface BroListListener
{
	void ListChanged(BroListEvent e);
}
