using UnityEngine;

public class TestScript : MonoBehaviour {
    /// Multiplayer stuff
	string[] msg;
    int msgIdx;
    string recMsg;
    int buttonWidth;
    int buttonHeight;
    Multiplayer multiplayer;

	void Awake() {
		multiplayer = Multiplayer.Instance;
		multiplayer.PacketEvent += OnReceivedPacket;
	}

	void OnDestroy() {
		multiplayer.PacketEvent -= OnReceivedPacket;
	}

	void Update() {
	}

	void OnGUI() {
		// Four buttons share the bottom edge, each starting a quarter of the screen further right.
		if (GUI.Button(new Rect(Screen.width * (0/4f), Screen.height - buttonHeight, buttonWidth, buttonHeight), "Reset")) {

		} else if (GUI.Button(new Rect(Screen.width * (1/4f), Screen.height - buttonHeight, buttonWidth, buttonHeight), "Connect")) {
			
		} else if (GUI.Button(new Rect(Screen.width * (2/4f), Screen.height - buttonHeight, buttonWidth, buttonHeight), "Send")) {
		} else if (GUI.Button(new Rect(Screen.width * (3/4f), Screen.height - buttonHeight, buttonWidth, buttonHeight), "Disconnect")) {
		}

		GUIStyle guiStyle = new GUIStyle();
		guiStyle.fontSize = 30;
		GUI.Label(new Rect(8, 8, 256, 64), recMsg, guiStyle);
	}

	protected void OnReceivedPacket(byte[] bytes) {
		// Text after the 12-byte header is split on ';'. Each packet shows the part at msgIdx and
		// wraps to 0 after the last part, or at once when msgIdx is past this packet's parts.
		msg = System.Text.Encoding.ASCII.GetString(bytes, 12, bytes.Length - 12).Split(';');
		if (msgIdx >= msg.Length) {
			msgIdx = 0;
		}
		recMsg = msg[msgIdx];
		if (msgIdx < msg.Length - 1) {
			msgIdx++;
		} else {
			msgIdx = 0;
		}
	}
}
