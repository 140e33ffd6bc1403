/*
 * Main menu tutorial built on TutorialStateController, with button transforms an arrow can point
 * at and states for init, campaign, specials and invalid.
 */
using UnityEngine;

public class MainMenuTutorial : TutorialStateController {
  // Reference the main menu.
  public MainV2Menu mainMenu;

  // References to the user's selection for this tutorial.
  public Transform campaignButtonPos;
  public Transform endlessButtonPos;
  public Transform specialsButtonPos;

  /// <summary>
  /// Ids 0 to 3 stay below the base wait and destroy ids.
  /// </summary>
  private const int STATE_Init = 0;
  private const int STATE_SelectCampaign = 1;
  private const int STATE_SelectSpecials = 2;
  private const int STATE_Invalid = 3;

  #region Start
  void Start() {
  }
  #endregion //Start

  #region UpdateState
  protected override void UpdateState () {
  }
 
  /// <summary>
  /// Unity calls OnDisable whenever the component or its object is disabled, and before it is
  /// destroyed.
  /// </summary>
  void OnDisable() {
  }
 
  #endregion //UpdateState

  #region SetState
  protected override void SetState (int newState) {
  }
  #endregion //SetState
}
