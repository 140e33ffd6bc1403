/*
 * Dialog for a paid color upgrade on one InventoryItem. It holds three price labels, three option
 * objects with their colliders, an icon, before and after titles, and a result sprite and label.
 * Init takes the item, a callback of type OnItemUpgraded and the ShellManager, and the protected
 * itemUpgraded event holds listeners of that same delegate type. Tween groups for a fanfare and a
 * before-upgrade sequence run through a ControlStateController.
 */
using UnityEngine;

[AddComponentMenu("")]
public class UpgradeColorDialog : MonoBehaviour
{
  /// <summary>
  /// The delegate to call the manager when the item has been upgraded.
  /// </summary>
  public delegate void OnItemUpgraded();
  
  /// <summary>
  /// The event to be called the manager when the item has been upgraded.
  /// </summary>
  protected event OnItemUpgraded itemUpgraded;
 
  /// <summary>
  /// The icon sprite of item which will be upgraded
  /// </summary>
  public UISprite iconSprite;
  /// <summary>
  /// Title for the dialog - during upgrade
  /// </summary>
  public UILabel upgradeTitleLabel;
  /// <summary>
  /// Title for the dialog - after upgrade has completed
  /// </summary>
  public UILabel upgradeDoneTitleLabel;
  
  // The three upgrade prize labels
  public CurrencyLabel optionPrice1;
  public CurrencyLabel optionPrice2;
  public CurrencyLabel optionPrice3;

  // The result
  public UISprite finalUpgradeSprite;
  public UILabel finalUpgradeLabel;

  // Tween group controller
  public ControlStateController control;
  /// <summary>
  /// Plain int tween group ids, the same type StartTweenGroup and DisableTweenGroup take.
  /// </summary>
  public int fanfareTweenGroup;
  public Transform fanfareParticlesTransform;
  public int beforeUpgradeTweenGroup; // This one will run in normal mode and 
                                      // save its state on disabling for later reuse
  private bool beforeUpgradeTweenStarted; // Set on beforeUpgardeTweenGrooup completion
                                          // to distinguish two modes of operation
                                          // in Update and OnEnable functions
  
  // Reference to the colliders which are part of this popup, so they can be disabled in script.
  public Collider[] optionColliders;

  // The real upgrade controls
  public GameObject[] optionInstances;
  
  /// <summary>
  /// Private; Init takes a ShellManager of the same type.
  /// </summary>
  private ShellManager shellManager;
  
  // The ProfileManager instance.
  private ProfileManager profileManager;
  private InventoryItem targetInventoryItem;
  /// <summary>
  /// A GameCurrency price held privately beside the target InventoryItem.
  /// </summary>
  private GameCurrency targetPrice;

	#region MonoBehaviour implementation

  /// <summary>
  /// Unity calls Awake once when the dialog loads, before Update runs.
  /// </summary>
  private void Awake() {
  }

  // Update is called once per frame
  private void Update() {
  }

  // Handle the cancel button
  private void CancelPressed() {
  }

  /// <summary>
  /// Unity calls OnDestroy when the dialog is destroyed.
  /// </summary>
  private void OnDestroy() {
  }
  #endregion
  
  #region Property initialization
  /// <summary>
  /// itemUpgraded is protected, so outside code cannot subscribe to it directly; Init is the public
  /// member that takes a callback of its delegate type.
  /// </summary>
  public void Init(InventoryItem item, OnItemUpgraded upgradedCallback, ShellManager shellManager) {
  }
  #endregion

  #region Upgrade button handling
  /// <summary>
  /// Three parameterless handlers, one for each option, alongside the three price labels and option
  /// arrays.
  /// </summary>
  public void Color1Pressed() {
  }
 
  public void Color2Pressed() {
  }
 
  public void Color3Pressed() {
  }
  
  private void BankPressed(System.Object notUsed) {
  }
  
  private void HandleAnalytics() {
  }
  #endregion

  #region Tween group clean startup or shutdown
	/// <summary>
	/// Public, so other scripts can start or disable any tween group by its id.
	/// </summary>
	public void StartTweenGroup(int tweenGroup) {
  }
 
	public void DisableTweenGroup(int tweenGroup) {
  }
  #endregion
 
  private void SetWidgetColorPreserveAlpha(UIWidget widget, Color color) {
  }
}
