/*
 * Planet select tutorial built on TutorialStateController, with states for waiting on the
 * PlanetMenu and for selecting a mission.
 */
using UnityEngine;

public class PlanetSelectTutorial : TutorialStateController {
  // Reference the planet menu.
  public PlanetMenu planetMenu;

  /// <summary>
  /// Ids 0, 1 and 3 all stay below the base class's wait and destroy ids.
  /// </summary>
  private const int STATE_WaitForPlanetMenuInit = 0;
  private const int STATE_SelectSecondMission = 1;
  private const int STATE_Invalid = 3;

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
}
