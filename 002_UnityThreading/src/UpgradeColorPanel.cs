/*
 * Panel that holds an InventoryItem target, a CurrencyLabel for the price and a
 * ControlStateController. Set takes the item and UpdateItem is public, while BringIn and Dismiss
 * are private.
 */
using UnityEngine;

/// <summary>
/// Upgrade panel used to display the item that is to be upgraded and its cost.
/// </summary>
[AddComponentMenu("")]
public class UpgradeColorPanel : MonoBehaviour
{
  /// <summary>
  /// Control to be used for this upgrade panel.  
	/// This script doesn't operate it, just initializes to control component.
  /// </summary>
  public ControlStateController control;

  /// <summary>
  /// Currency label displaying the cost of the upgrade.
  /// </summary>
  public CurrencyLabel priceLabel;

  /// <summary>
  /// Item to be upgraded.
  /// </summary>
	public InventoryItem target;
 
  // The ProfileManager instance.
  private ProfileManager profileManager;
 
	#region MonoBehaviour implementation
  private void Awake() {
  }
	
	// Use this for initialization
	private void Start() {
	}

	/// <summary>
	/// For an active object, Unity calls OnEnable after Awake and ahead of the Start above, and
	/// again on each re-enable.
	/// </summary>
	private void OnEnable() {
  }
	#endregion
  
  public void UpdateItem() {
  }
	/// <summary>
	/// Takes the same InventoryItem type as the public target field.
	/// </summary>
	public void Set(InventoryItem item) {
  }
	private void BringIn() {
  }
  #region InventoryItem place holder methods
	private void Dismiss()	{
	}
	#endregion
}
