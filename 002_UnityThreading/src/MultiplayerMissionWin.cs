/*
 * Pressing L reports two 1000-point XP events for this object through CloudSyncLink.
 */
using UnityEngine;

public class MultiplayerMissionWin : MonoBehaviour {
	void Start() {
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.L)) {
			CloudSyncLink.PlayerEarnXPEvent(this.gameObject, 1000);
			CloudSyncLink.PlayerEarnXPEvent(this.gameObject, 1000);
		}
	}
}
