/// <summary>
/// Contract for a list selection model that keeps selected index intervals, anchor and lead indexes
/// and a ListSelectionMode, and registers ListSelectionListener callbacks.
/// </summary>
public interface ListSelection
{
	void AddListSelectionListener(ListSelectionListener l);
	/// <summary>
	/// Interval methods take two end indexes, unlike InsertIndexInterval, which takes a start index
	/// and a length.
	/// </summary>
	void AddSelectionInterval(int index0, int index1);
	void ClearSelection();
	int GetAnchorSelectionIndex();
	int GetLeadSelectionIndex();
	int GetMaxSelectionIndex();
	int GetMinSelectionIndex();
	ListSelectionMode GetSelectionMode();
	void InsertIndexInterval(int index, int length, bool before);
	bool IsSelectedIndex(int index);
	bool IsSelectionEmpty();
	void RemoveIndexInterval(int index0, int index1);
	void RemoveListSelectionListener(ListSelectionListener l);
	void RemoveSelectionInterval(int index0, int index1);
	void SetAnchorSelectionIndex(int index);
	void SetLeadSelectionIndex(int index);
	void SetSelectionInterval(int index0, int index1);
	void SetSelectionMode(ListSelectionMode selectionMode);
}
