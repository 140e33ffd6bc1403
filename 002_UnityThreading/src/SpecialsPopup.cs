/*
 * Popup that lists SpecialItem rows in a UIXTable built from specialItemPrefab, with a larger
 * featured item, a title and a timer label. Its private fields hold whether products are
 * initialized, an item id for a purchase, and a column flag and index. The buy, confirm, cancel
 * and bank callbacks all take a System.Object, the shape the popup queue's callbacks use.
 * AddItemToInventory takes an ItemData.
 */
using UnityEngine;

/// <summary>
/// The popup list of weapons and grenades.
/// </summary>
[AddComponentMenu("")]
public class SpecialsPopup: MonoBehaviour {
  /// <summary>
  /// The callback delegate for the no button, info button, and cancel button.
  /// </summary>
  public delegate void PopupEvent();

  /// <summary>
  /// The ShellManager instance.
  /// </summary>
  public ShellManager parent;

  /// <summary>
  /// The PopupsQueueManager instance.
  /// </summary>
  public PopupsQueueManager popupManager;

  /// <summary>
  /// The prefab instance of the items to be listed.
  /// </summary>
  public GameObject specialItemPrefab;

  /// <summary>
  /// The prefab for the IAPFlow.
  /// </summary>
  public GameObject iapFlowPrefab;

  /// <summary>
  /// The large pop-up to displayed featured item.
  /// </summary>
  public GameObject bigSpecialItem;

  /// <summary>
  /// The featured item for this week's specials.
  /// </summary>
  public string featuredItemId;

  /// <summary>
  /// The table listing the items.
  /// </summary>
  public UIXTable itemListPanel;

  /// <summary>
  /// The control to turn on or off this popup.
  /// </summary>
  ControlStateController control;

  /// <summary>
  /// Gets or sets the popup title's label.
  /// </summary>
  public UILabel titleLabel;

  /// <summary>
  /// Gets or sets the timer label.
  /// </summary>
  public UILabel timerLabel;

  /// <summary>
  /// If the products (items) have been initialized from Item Data.
  /// </summary>
  private bool productsInitialized;

  /// <summary>
  /// Holds an item id as a string, while BuyPressed receives the item as a System.Object.
  /// </summary>
  private string itemToPurchase;

  private SpecialsManager specialsManager;

  private ProfileManager profileManager;

  private ItemDataManager itemDataManager;

  /// <summary>
  /// Start at their defaults, false and 0.
  /// </summary>
  private bool addColumn;

  private int column;
    
  /// <summary>
  /// Unity calls Awake once, before the first OnEnable.
  /// </summary>
  private void Awake() {
  }

  /// <summary>
  /// For an active object, Unity calls OnEnable after Awake and before Start, and again every time
  /// the popup is enabled.
  /// </summary>
  private void OnEnable() {
  }
  
   /// <summary>
  /// Initializes references
  /// </summary>
  public void Init() {
  }

  /// <summary>
  /// Unity calls Update every frame while the component is enabled.
  /// </summary>
  private void Update() {
  }

  public void SetItemIconScale(SpecialItem item, float scaleFactor) {
  }

  private void CleanUpItemList() {
  }
  
  /// <summary>
  /// Cancel the popup.
  /// </summary>
  /// <param name="notUsed">Consumes the argument.</param>
  private void Cancel(System.Object notUsed) {
  }
  
  /// <summary>
  /// Buy this item.
  /// </summary>
  /// <param name="notUsed">Consumes the argument.</param>
  private void BuyConfirmed(System.Object notUsed) {
  }

  /// <summary>
  /// Buy this item.
  /// </summary>
  /// <param name="notUsed">Consumes the argument.</param>
  private void BuyPressed(System.Object item) {
  }

  /// <summary>
  /// Has the same System.Object shape as the other popup callbacks.
  /// </summary>
  private void BankPressed(System.Object id) {
  }
  
  /// <summary>
  /// Adds the items.
  /// </summary>
  /// <param name="uiXTable">User interface X table.</param>
  private void AddItems(UIXTable uiXTable) {
  }

  /// <summary>
  /// Shows the item Info popup.
  /// </summary>
  /// <param name="notUsed">Not used.</param>
  public void InfoPressed(SpecialItem item) {
  }

  private void ShowItem(ItemData item) {
  }

  /// <summary>
  /// Adds an item to the user's consumables.
  /// </summary>
  /// <param name="item">The purchased item.</param>
  private void AddItemToInventory(ItemData item) {
  }

}
