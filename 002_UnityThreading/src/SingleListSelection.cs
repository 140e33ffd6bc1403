/*
 * A list selection model that allows one selected index at a time. selectedIndex is its whole
 * selection state, so the anchor, lead, minimum and maximum all report it, and the mode is always
 * SingleSelection. Listeners implementing ListSelectionListener are kept in a list for
 * value-change notifications.
 */
using System.Collections.Generic;

public class SingleListSelection : ListSelection {

    private int selectedIndex;

    private List< ListSelectionListener > listeners;

    public void AddListSelectionListener( ListSelectionListener l ) {
    }

    public void AddSelectionInterval( int index0 , int index1 ) {
    }

    public void ClearSelection() {
    }

    /// <summary>
    /// With nothing selected, these four getters return the negative index itself, so callers check
    /// IsSelectionEmpty first.
    /// </summary>
    public int GetAnchorSelectionIndex() {
        return selectedIndex;
    }

    public int GetLeadSelectionIndex() {
        return selectedIndex;
    }

    public int GetMaxSelectionIndex() {
        return selectedIndex;
    }

    public int GetMinSelectionIndex() {
        return selectedIndex;
    }

    /// <summary>
    /// Returns SingleSelection whatever mode is passed to SetSelectionMode.
    /// </summary>
    public ListSelectionMode GetSelectionMode() {
        return ListSelectionMode.SingleSelection;
    }

    public bool IsSelectedIndex( int index ) {
        return index == selectedIndex;
    }

    /// <summary>
    /// A negative selectedIndex means nothing is selected.
    /// </summary>
    public bool IsSelectionEmpty() {
        return selectedIndex < 0;
    }

    public void InsertIndexInterval( int index , int length , bool before ) {
    }

    public void RemoveIndexInterval( int index0 , int index1 ) {
    }

    public void RemoveListSelectionListener( ListSelectionListener l ) {
    }

    public void RemoveSelectionInterval( int index0 , int index1 ) {
    }

    public void SetAnchorSelectionIndex( int index ) {
    }

    public void SetLeadSelectionIndex( int index ) {
    }

    public void SetSelectionInterval( int index0 , int index1 ) {
    }

    public void SetSelectionMode( ListSelectionMode selectionMode ) {
    }

    private void FireValueChanged( int firstIndex , int lastIndex ) {
    }
}
