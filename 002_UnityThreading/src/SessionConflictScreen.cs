/*
 * Pairs two identical label groups with a local and a remote CNGSUser. Init receives both users,
 * and InitLableGroupFromUser works on one group and one user at a time.
 */
using UnityEngine;

/// <summary>
/// Serializable lets Unity show and save these label references inside the localPlayer and
/// remotePlayer fields in the inspector.
/// </summary>
[System.Serializable]
public class SessionConflictLabelGroup {
  public UILabel playerLevelLabel;
  public UILabel warbucksLabel;
  public UILabel xplodiumLabel;
  public UILabel deviceNameLabel;
  public UILabel lastPlayedLabel;
}

public class SessionConflictScreen : MonoBehaviour {
  public SessionConflictLabelGroup localPlayer;
  public SessionConflictLabelGroup remotePlayer;

  public void Init(CNGSUser localUser, CNGSUser remoteUser) {
  }

  /// <summary>
  /// Static, so it can touch only the group and user passed in and no field of the screen.
  /// </summary>
  private static void InitLableGroupFromUser(SessionConflictLabelGroup labelGroup, CNGSUser user) {
  }
}
