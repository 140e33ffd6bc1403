/// <summary>
/// Callback that receives a ListSelectionEvent through ValueChanged when a selection changes.
/// </summary>
public interface ListSelectionListener
{
	void ValueChanged(ListSelectionEvent e);
}
