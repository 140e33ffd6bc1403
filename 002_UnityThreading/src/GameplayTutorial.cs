/*
 * In-game tutorial built on TutorialStateController, with states for switching weapons, a barrier
 * step and mod use with a cooldown and invalid fallbacks. OnStateChange takes a
 * StickInput.InputEvent, a pressed flag and the StickInput. OnDestroy is Unity's hook for when the
 * object is destroyed.
 */
using UnityEngine;

public class GameplayTutorial : TutorialStateController {
  /// <summary>
  /// Ids 0 to 8 stay below the base STATE_WAIT and STATE_DESTROY.
  /// </summary>
  private const int STATE_SwitchWeapon = 0;
  private const int STATE_Barrier_Wait = 1;
  private const int STATE_Barrier = 2;
  private const int STATE_Mods_Wait = 3;
  private const int STATE_Mods_Use = 4;
  private const int STATE_Mods_Invalid = 5;
  private const int STATE_Mods_Cooldown = 6;
  private const int STATE_Mods_Use2 = 7;
  private const int STATE_Mods_Invalid2 = 8;
  public Transform switchWeaponPosition;
 
  /// <summary>
  /// Plain ints that hold the starting gun index and the current mod arrow position.
  /// </summary>
  private int initialGunIndex;
  private int currentModArrowPosition;
  private ProfileManager profileManager;

  #region Start
  void Start() {
  }
  #endregion //Start
  
  #region OnDestroy
  /// <summary>
  /// Unity calls OnDestroy when this component or its GameObject is destroyed, including when a
  /// scene unloads.
  /// </summary>
  void OnDestroy() {
  }
  #endregion //OnDestroy

  #region UpdateState
  protected override void UpdateState() {
  }
  #endregion //UpdateState

  #region SetState
  protected override void SetState(int newState) {
  }
  #endregion //SetState
  
  #region Event Handlers
  private void OnStateChange (StickInput.InputEvent eventType, bool isPressed, StickInput input) {
  }
  #endregion //Event Handlers
}
