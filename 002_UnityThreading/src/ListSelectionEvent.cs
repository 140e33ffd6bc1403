/// <summary>
/// Records which ListSelection raised a change and the first and last indices of the affected
/// range.
/// </summary>
public class ListSelectionEvent
{
	private ListSelection source;

	private int firstIndex;

	private int lastIndex;

	public ListSelectionEvent(ListSelection source, int firstIndex, int lastIndex)
	{
		this.source = source;
		this.firstIndex = firstIndex;
		this.lastIndex = lastIndex;
	}
}
