/*
 * Drag table made of columns. Each TableColumn has a scale and pivot object, a list of TableRow
 * entries and its own selected row, laid out around center with spacingX and spacingY. Public
 * methods set or read the selection, remove or insert items and columns, and clear the table, and
 * SelectionChangeEvent lets listeners subscribe. The visible and active-collider index arrays
 * decide which entries show and take input, through colliders or messages according to
 * colliderManagementType. OnPress and OnDrag are public and match the handlers on UIDragXTable,
 * and LateUpdate runs after every Update each frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// generic drag widget that supports two lists that intersect into a plus type horizontal and verticle list
/// example: xxxx x xxxx, x is one list, o is another list, + intersects the lists.
/// </summary>
[AddComponentMenu("Scripts/UI/UIXTable")]
public class UIXTable : MonoBehaviour
{
  public enum ColliderManagementType
  {
    Standard,	    // Enable or disable the specified colliders.
    SendMessages,	// Instead of enabling or disabling components, send custom messages.
  }

  /// <summary>
  /// A plain nested class without Serializable, so Unity neither shows nor saves TableRow data in
  /// the inspector.
  /// </summary>
  public class TableRow
  {
    public Transform entryTransform;  // The table entry transform object.
    public object entryId;            // The ID of this entry.
    public Collider[] entryColliders; // Entry's colliders to manage.
    public bool collidersActive;      // Flag to determine if the entry has active colliders.
  }

  /// <summary>
  /// Each column keeps its own selection, separate from the table-wide selectedCol.
  /// </summary>
  public class TableColumn
  {
    public GameObject scale;          // A single table column scale transform.
    public GameObject pivot;          // A single table column pivot transform.
    public List<TableRow> rows;       // The list of TableRows - every entry in this table is a TableRow.
    public int selection;             // The current pivot point of this column: the currently selected row.
  }

  /// <summary>
  /// The method called when user selects a new column.
  /// </summary>
  public delegate void OnSelectionChange();

  /// <summary>
  /// The SelectionChangeEvent is raised when column selection has changed to a new value.
  /// </summary>
  public event OnSelectionChange SelectionChangeEvent;

  /// <summary>
  /// The center of the UIXTable around which operations take place.
  /// </summary>
  public Transform center;

  /// <summary>
  /// The spacing between the different row categories (horizontal spacing).
  /// </summary>
  public int spacingX;

  /// <summary>
  /// The spacing between the different columns categories (vertical spacing).
  /// </summary>
  public int spacingY;

  /// <summary>
  /// Scale the items that are selected along the scrolling axis.
  /// </summary>
  public bool scaleSelectedItem = false;

  /// <summary>
  /// Flag indicating if there is scrolling defined on X axis.
  /// </summary>
  public bool scrollX = false;

  /// <summary>
  /// Flag indicating if there is scrolling defined on Y axis.
  /// </summary>
  public bool scrollY = false;

  /// <summary>
  /// The speed coefficient.
  /// </summary>
  public float speedCoeff = 1;

  /// <summary>
  /// The scroll bar position indexer.
  /// </summary>
  public UIScrollBar scrollBarX;

  /// <summary>
  /// The Y counterpart to scrollBarX.
  /// </summary>
  public UIScrollBar scrollBarY;

  /// <summary>
  /// Scroll indicator control for left
  /// </summary>
  public ControlStateController leftScrollArrow;

  /// <summary>
  /// Scroll indicator control for right
  /// </summary>
  public ControlStateController rightScrollArrow;

  /// <summary>
  /// The visible columns.
  /// </summary>
  public int[] visibleColumns;

  /// <summary>
  /// The visible rows.
  /// </summary>
  public int[] visibleRows;

  /// <summary>
  /// The rows index containing colliders that should be active.
  /// </summary>
  public int[] activeColliderColumns;

  /// <summary>
  /// Entries in each column that should be active to allow user input.
  /// </summary>
  public int[] activeColliderRows;

  /// <summary>
  /// The type of management performed on entries behind visible rows.
  /// Standard - Enable/disable visibilty (collider, UILabel, UISprite, UITexture) for rows behind the visible row range.
  /// SendMessages - Call custom functions OnEntryHiding/OnEntryHidden before entry row is given to UIXTable for
  ///                repositioning. Call custom functions OnEntryShowing/OnEntryShown before an entry row is shown.
  ///                Change colliders?
  /// </summary>
  public ColliderManagementType colliderManagementType;

  /// <summary>
  /// User selectable minimum column.
  /// </summary>
  public int ColumnMin;

  /// <summary>
  /// User selectable maximum column.
  /// </summary>
  public int ColumnMax;

  /// <summary>
  /// User selectable minimum row.
  /// </summary>
  public int RowMin;

  /// <summary>
  /// User selectable maximum row.
  /// </summary>
  public int RowMax;

  // The panel to pivot.
  Transform pivot;

  // Pivot x position.
  float pivotX;

  // The selected column, default to first column.
  int selectedCol;

  /// <summary>
  /// Scrolling direction.
  /// </summary>
  enum ScrollMode
  {
    /// <summary>
    /// None is value 0, so the private scrollMode field starts as None.
    /// </summary>
    None,
    Horizontal,
    Vertical
  }

  // Last session scrolling mode.
  ScrollMode scrollMode;

  // Horizontal speed.
  float speedX;

  // Verticle speed.
  float speedY;

  // Time last frame was elapsed.
  float realTimeDelta;

  // Columns in our table.
  List<TableColumn> columns;

  /// <summary>
  /// Static, so every UIXTable shares one value; public, so any code can change it for all tables
  /// at once. It starts at 0.
  /// </summary>
  public static float touchThreshold = 0;

  /// <summary>
  /// Unity calls Start once, before the first LateUpdate.
  /// </summary>
  void Start()
  {
  }

  // Update is called once per frame
  void LateUpdate()
  {
  }

  /// <summary>
  /// Sets the visible columns.
  /// </summary>
  /// <param name="columns">Columns.</param>
  public void SetVisibleColumns(ref int[] columns)
  {
  }

  /// <summary>
  /// Updates the state of the item.
  /// </summary>
  public void UpdateItemState()
  {
  }

  /// <summary>
  /// Update the active rows in the column: i.e. which rows and scale transform sohuld be currently visible.
  /// </summary>
  /// <param name="column">The column.</param>
  private void UpdateVisibleRows(TableColumn column)
  {
  }

  private void UpdateActiveColliderRows(TableColumn column)
  {
  }

  private void SetCollidersActive(TableRow row, bool collidersActve)
  {
  }

  ///<summary>
  ///Replace an item in the already loaded table entry, with given replacement item id.
  ///</summary>
  public void ReplaceItemId(object itemId, object replacementId)
  {
  }

  ///<summary>
  ///Sets the given column and row selection.
  ///</summary>
  public void SetSelection(int column, int selection)
  {
  }

  ///<summary>
  ///Gets the current column and row selection.
  ///</summary>
  public void GetSelection(ref int column, ref int selection)
  {
  }

  /// <summary>
  /// Removes the currently selected item from the columns.
  /// </summary>
  public void RemoveSelectedItem()
  {
  }

  /// <summary>
  /// Remove item with given itemId, from every column it might be added to.
  /// </summary>
  /// <param name="itemId">Item identifier.</param>
  public void RemoveItem(object itemId)
  {
  }

  /// <summary>
  /// Remove the item at the given column and row location.
  /// </summary>
  /// <param name="col">Col.</param>
  /// <param name="row">Row.</param>
  public void RemoveItem(int col, int row)
  {
  }

  /// <summary>
  /// Removes the column and the items in it.
  /// </summary>
  /// <param name="col">Column at x index.</param>
  public void RemoveColumn(int col)
  {
  }

  /// <summary>
  /// Removes the column, but keeps the items in the column.
  /// </summary>
  /// <param name="col">Col.</param>
  public void RemoveColumnKeepItems(int col)
  {
  }

  ///<summary>
  ///Repositions all.
  ///</summary>
  protected void RepositionAll()
  {
  }

  /// <summary>
  /// Inserts the column.
  /// </summary>
  /// <param name="column">Column at x index.</param>
  public void InsertColumn(int column)
  {
  }

  /// <summary>
  /// Note: this method also handles button audio for this X-Table: consider variable volume slider in audio menu.
  /// </summary>
  public void OnPress(bool pressed)
  {
  }

  /// <summary>
  /// Handle dragging of the table to a new position
  /// </summary>
  public void OnDrag(Vector2 delta)
  {
  }

  /// <summary>
  /// Clear all table columns and reset.
  /// </summary>
  public void Clear()
  {
  }

  /// <summary>
  /// Remove given table column
  /// </summary>
  protected void RemoveColumn(TableColumn col)
  {
  }

  /// <summary>
  /// Removes the column but keeps the entries.
  /// </summary>
  /// <param name="col">Col.</param>
  protected void RemoveColumnKeepItems(TableColumn col)
  {
  }

  /// <summary>
  /// Updates the scroll position of the scroll bar.
  /// </summary>
  protected void UpdateScrollBars()
  {
  }
}
