/*
 * Black market tutorial built on TutorialStateController, with states for init, idle, pending, two
 * free-crate steps and cleanup. It keeps the crate id as a constant, along with the
 * BlackMarketMenu, an ItemBuyConfirmPopup and a second ItemData field. OnCratePurchased takes the
 * System.Object callback shape.
 */
using UnityEngine;
using System;

public class BlackMarketTutorial : TutorialStateController {
  /// <summary>
  /// A compile-time constant, so every use refers to the same id.
  /// </summary>
  private const string crateId = "Booster_Pack_1";
  
  public BlackMarketMenu blackMarket;
  private ProfileManager profileManager;
  private ItemBuyConfirmPopup confirmPopup;
  private ItemData modifiedCrateItemData;
  
  /// <summary>
  /// Ids 0 to 5 are well clear of the base class's 10000 and 10001.
  /// </summary>
  private const int STATE_Init = 0;
  private const int STATE_Idle = 1;
  private const int STATE_Pending = 2;
  private const int STATE_FreeCrate_L1 = 3;
  private const int STATE_FreeCrate_L2 = 4;
  private const int STATE_CleanUp = 5;
  
  #region Start
  void Start() {
  }
  #endregion //Start
  
  #region UpdateState
  protected override void UpdateState () {
  }
  #endregion //UpdateState
  
  #region SetState
  protected override void SetState (int newState) {
  }
  #endregion //SetState

  #region Purchased Crate Callback
  /// <summary>
  /// Takes a System.Object, the same callback shape as the popup handlers elsewhere.
  /// </summary>
  private void OnCratePurchased(System.Object userData) {
  }
  #endregion //Purchased Crate Callback
}
