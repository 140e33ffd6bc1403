/*
 * Armory tutorial built on TutorialStateController. Its integer state ids cover weapon selection,
 * buying, play, two upgrade levels with a power popup and a dialog, and mod selection and
 * equipping, each with invalid fallbacks. It holds the ArmoryV2Menu, its controller, the upgrade
 * popups and panel, and the transforms of each button that an arrow message can point at. It
 * overrides the base UpdateState and SetState.
 */
using UnityEngine;

public class ArmoryTutorial : TutorialStateController {
  /// <summary>
  /// Ids 0 to 11 stay below the base class's STATE_WAIT (10000) and STATE_DESTROY (10001), so they
  /// never collide with them.
  /// </summary>
  private const int STATE_SelectSecondaryWeapon = 0;
  private const int STATE_BuyNewWeapon = 1;
  private const int STATE_HitPlay = 2;
  private const int STATE_Upgrade_L1 = 3;
  private const int STATE_Upgrade_L2 = 4;
  private const int STATE_Upgrade_L2_PowerPopup = 5;
  private const int STATE_Upgrade_Dialog = 6;
  private const int STATE_Invalid = 7;
  private const int STATE_Upgrade_Invalid = 8;
  private const int STATE_Mods_Select = 9;
  private const int STATE_Mods_Equip = 10;
  private const int STATE_Mods_Invalid = 11;

  public ArmoryV2Menu armory;
  public ControlStateController armoryController;
  public Transform primaryWeaponButton;
  public Transform secondaryWeaponButton;
  public Transform primaryAttachmentButton;
  public Transform secondaryAttachmentButton;
  public Transform backButton;
  public Transform upgradeButton;
  public Transform upgradeDialogButton;
  public ControlStateController upgradeColorPopup;
  public ControlStateController upgradePowerPopup;
  public UpgradeItemPanel upgradePanel;

  private ProfileManager profileManager;

  #region Start
  /// <summary>
  /// Unity calls Start once, before the first Update.
  /// </summary>
  void Start() {
  }
  #endregion //Start

  #region UpdateState
  protected override void UpdateState () {
  }
  #endregion //UpdateState

  #region SetState
  /// <summary>
  /// Overrides the base SetState, which is virtual and takes the same int ids.
  /// </summary>
  protected override void SetState (int newState) {
  }
  #endregion //SetState
}
