using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Multiplayer
/// </summary>
public class Multiplayer : SingletonMonoBehavior<Multiplayer> {
	/// <summary>
	/// The thresholds below are multiples of timeSkew: slow 1.5x (0.975), pause 2x, resume 1x and
	/// slowdown 0.5x.
	/// </summary>
	private const float timeSkew = 0.65f;
	private const float slowThreshold = 0.97499996f;
	private const float pauseThreshold = 1.3f;
	private const float resumeThreshold = 0.65f;
	private const float slowdownThreshold = 0.325f;
	private const float slowdownDuration = 2f;

	private const float findingMatchDuration = 5f;
	private const float matchingDuration = 15f;
	private const float pendingInviteTimeout = 1f;

	public float heartBeatPeriod;
	public static readonly int maximumPlayers = 4;

	public static byte instantiateOnAccess = 1;

	/// PacketChannel
	public enum PacketChannel {
		/// <summary>
		/// Game channels span 1..127 and admin is 255, so every channel fits in one byte.
		/// </summary>
		NONE = 0,
		GAME_FIRST = 1,
		GAME_LIMIT = 127,
		ADMIN = 255
	};

	/// PacketType
	public enum PacketType {
		PLAYER_PROFILE = 0,
		LOAD_COMPLETE = 1,
		HEART_BEAT = 2,
		PLAYER_DISCONNECT = 3,
		DISCONNECT_RECONFIGURE = 4,
		TEST_DATA = 5
	}

	/// MultiplayerState
	public enum MultiplayerState {
		/// <summary>
		/// Order matters. Update tests state &lt; GAMEPLAY, and FinishedLoading advances with
		/// ++state.
		/// </summary>
		IDLE,
		LOST_CONNECTION,
		FINDING_MATCH,
		MATCHED,
		GET_PLAYER_IDS,
		INVITED_SET_PROFILE,
		SEND_PLAYER_PROFILE,
		RECEIVE_PLAYER_PROFILES,
		READY_TO_LOAD,
		LOADING,
		WAITING_FOR_REMOTE_TO_LOAD,
		GAMEPLAY
	}

	private MultiplayerState state;
	private bool isVOIPAllowed;
	private bool voiceChat;

	// gamecenter
	private static GameObject gameCenterManager;

    // multiplayer
	private static GameObject gameCenterMultiplayerManager;

	/// MultiplayerPlayerInfo
	private class MultiplayerPlayerInfo {
		public byte[] playerProfile;
		public string playerId;
		public string alias;
		public bool isFriend;
		public int hashId;
		public int hashIndex;
		public bool disconnected;
		public bool loaded;
		public bool speaking;
		public float lastReceivedHeartBeat;
	}

	private MultiplayerPlayerInfo[] playerInfo;

	private List<byte[]> receivedPackets = new List<byte[]>();

	private bool voiceChatOnStartup;

	private byte[] localPlayerProfile;

	private List<ActivityInfo> activityInfo;
	private class ActivityInfo {
		public int playerGroup;
		public int count;
		public bool submitted;
		public bool pending;
	}

	private float heartBeatTimer;
	private float timeStamp;
	private float oldestHeartBeat;
	private float timeSinceLastHeartBeat;

    private bool isGameRunning;
    private float slowTimer;
	private float findingMatchTimer;
	private float matchingTimer;
	private float timeStart;
	private float timeDelta;
	private float timeDeltaRatio;
	private bool firstFrameAfterResume;

    private int hostIndex;

	private float pendingInviteTimer;

	/// OnReceivedPacket
	public delegate void OnReceivedPacket(byte[] bytes);
	public event OnReceivedPacket PacketEvent;

	void Awake() {
		Authenticate();
	}

	void OnApplicationPause(bool pause) {
	}

	void OnDestroy() {
	}

	void Update() {
		if (state == MultiplayerState.FINDING_MATCH) {
			// handle timeout of FindMultiplayerMatch()
			findingMatchTimer += RealTime.deltaTime;
			if (findingMatchTimer > findingMatchDuration) {
				// Called by name after 0.1 s, so renaming the parameterless overload breaks it
				// without an error. Update keeps returning here until the state leaves
				// FINDING_MATCH.
				Invoke("DisconnectMultiplayerMatch", 0.1f);
				return;
			}
		} else if (state == MultiplayerState.MATCHED) {
			// handle timeout after Match is found, but game isn't created
			matchingTimer += RealTime.deltaTime;
			if (matchingTimer > matchingDuration) {
				Invoke("DisconnectMultiplayerMatch", 0.1f);
				return;
			}
		} else if (state == MultiplayerState.WAITING_FOR_REMOTE_TO_LOAD) {
			// The game starts once every player has loaded, each heart beat counted from then.
			for (int i = 0; i < playerInfo.Length; i++) {
				if (!playerInfo[i].loaded) {
					return;
				}
			}
			for (int i = 0; i < playerInfo.Length; i++) {
				playerInfo[i].lastReceivedHeartBeat = RealTime.time;
			}
			isGameRunning = true;
			++state;
		}

		// Heart beats and pause checks run only in GAMEPLAY, the last state.
		if (state < MultiplayerState.GAMEPLAY) {
			return;
		}

		heartBeatTimer += RealTime.deltaTime;
		// A heart beat goes out each heartBeatPeriod, paused or not. The local player (slot 0)
		// beats with it.
		if (heartBeatTimer >= heartBeatPeriod) {
			heartBeatTimer = 0f;
			playerInfo[0].lastReceivedHeartBeat = RealTime.time;
			SendPacket(0, (uint)PacketType.HEART_BEAT, null, false);
		}

        if (!isGameRunning) {
            return;
        }

		timeStamp = RealTime.time;
		oldestHeartBeat = timeStamp;
		for (int i = 0; i < playerInfo.Length; i++) {
			// Disconnected players are left out of the oldest heart beat search.
			if (!playerInfo[i].disconnected && playerInfo[i].lastReceivedHeartBeat < oldestHeartBeat) {
				oldestHeartBeat = playerInfo[i].lastReceivedHeartBeat;
			}
		}

		timeSinceLastHeartBeat = timeStamp - oldestHeartBeat;

        // More than 1.3 s since the oldest heart beat stops the game.
        if (timeSinceLastHeartBeat > pauseThreshold) {
            isGameRunning = false;
            slowTimer = 0f;
        }
	}

	/// <summary>
	/// Handlers of the network messages that managers register for.
	/// </summary>
	public delegate void SpawnMessageHandler(Vector3 location, Vector3 direction, int index);
	public delegate void IndexMessageHandler(int index);

	private Dictionary<NetworkMessageType, System.Delegate> networkEvents = new Dictionary<NetworkMessageType, System.Delegate>();

	public void UnregisterNetworkEvent(NetworkMessageType type, SpawnMessageHandler handler) {
		networkEvents[type] = System.Delegate.Remove(GetNetworkEvent(type), handler);
	}

	public void UnregisterNetworkEvent(NetworkMessageType type, IndexMessageHandler handler) {
		networkEvents[type] = System.Delegate.Remove(GetNetworkEvent(type), handler);
	}

	private System.Delegate GetNetworkEvent(NetworkMessageType type) {
		System.Delegate handlers;
		networkEvents.TryGetValue(type, out handlers);
		return handlers;
	}

	/// <summary>
	/// True while a match is being played.
	/// </summary>
	public static bool IsMultiplayerGame() {
		return behaviorInstance != null && behaviorInstance.state == MultiplayerState.GAMEPLAY;
	}

	/// <summary>
	/// True for an actor another player's device has authority over.
	/// </summary>
	public bool IsPlayerNonLocalAuthorized(Actor actor) {
		return IsMultiplayerGame() && actor != null && actor.multiplayerHashId != 0;
	}

	/// <summary>
	/// The object of the player with that hash id, or null.
	/// </summary>
	public GameObject GetPlayerInstance(int hashId, bool includeLocal) {
		foreach (Actor actor in FindObjectsOfType(typeof(Actor))) {
			if (actor.multiplayerHashId == hashId && (includeLocal || hashId != 0)) {
				return actor.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Forgets the match's heart beats and timers.
	/// </summary>
	public void ResetStats() {
		heartBeatTimer = 0f;
		oldestHeartBeat = 0f;
		timeSinceLastHeartBeat = 0f;
		findingMatchTimer = 0f;
		matchingTimer = 0f;
	}

	public void Authenticate() {
    }

	public void FindMultiplayerMatch(byte[] playerProfile, uint playerGroup, bool voiceChatOnStartup) {
		// Defaults to a minimum of 1 and a maximum of 3 players.
		FindMultiplayerMatch(playerProfile, 1, 3, playerGroup, voiceChatOnStartup);
	}

	public void FindMultiplayerMatch(byte[] playerProfile, int minPlayers, int maxPlayers, uint playerGroup, bool voiceChatOnStartup) {
		// Player counts are of the other players. The search runs until a match is found or Update
		// times it out.
		localPlayerProfile = playerProfile;
		findingMatchTimer = 0f;
		state = MultiplayerState.FINDING_MATCH;
		GameCenterMatch.FindMatch(GameCenterMatch.LocalPlayerId, this, minPlayers);
	}

	public void SetPlayerProfile(byte[] playerProfile, bool voiceChatOnStartup) {
		localPlayerProfile = playerProfile;
		CreatePlayerInfo(GameCenterMatch.LocalPlayerId, 1);
		RoutePackets();
	}

	public void DisconnectMultiplayerMatch() {
		DisconnectMultiplayerMatch(true);
	}

	public void DisconnectMultiplayerMatch(bool discardInvite) {
		// A running invite timer blocks the default disconnect. Pass false to disconnect anyway.
		if (discardInvite && pendingInviteTimer > 0f) {
			return;
		}

		// An idle state has nothing to tear down.
		if (state == MultiplayerState.IDLE) {
			return;
		}

		HandleDisconnects(false);

		state = MultiplayerState.IDLE;
	}

	public void DisconnectMultiplayerMatchAndContinueGameplay() {
		state = MultiplayerState.LOST_CONNECTION;
	}

	public void Loading() {
		state = MultiplayerState.LOADING;

		SendPacket(0, (uint)PacketType.PLAYER_PROFILE, 0f, localPlayerProfile, true);
	}

	public void ClearLoadedFlags() {
		for (int i = 0; i < playerInfo.Length; i++) {
			playerInfo[i].loaded = false;
		}
	}

	public void FinishedLoading() {
        // The local player's id from the match service, the same id SetPlayerProfile and
        // MatchmakerFoundMatch pass to CreatePlayerInfo.
        string playerId = GameCenterMatch.LocalPlayerId;
		for (int i = 0; i < playerInfo.Length; i++) {
			if (playerInfo[i].playerId == playerId) {
				playerInfo[i].loaded = true;
				break;
			}
		}

		SendPacket(0, (uint)PacketType.LOAD_COMPLETE, null, true);
		// Moves LOADING to WAITING_FOR_REMOTE_TO_LOAD, so this is called from LOADING only.
		++state;
	}

	public void SendPacket(uint channel, uint type, float time, byte[] data, bool reliable) {
		// The 12-byte header: type at 0, channel at 1, the local player's match-wide hashId at 4..7
		// (each receiver finds its slot by it) and time at 8..11. The data follows from 12.
		byte[] packet = new byte[12 + (data != null ? data.Length : 0)];
		packet[0] = (byte)type;
		packet[1] = (byte)channel;
		System.BitConverter.GetBytes(playerInfo[0].hashId).CopyTo(packet, 4);
		System.BitConverter.GetBytes(time).CopyTo(packet, 8);
		if (data != null) {
			data.CopyTo(packet, 12);
		}
		GameCenterMatch.Send(GameCenterMatch.LocalPlayerId, packet);
	}

	public void SendPacket(uint channel, uint type, byte[] data, bool reliable) {
		SendPacket(channel, type, RealTime.time, data, reliable);
	}

	public void enableVoiceChat(bool isEnabled) {

	}

	private void CreatePlayerInfo(string localPlayerId, int count) {
		// Every slot is created. Slot 0 is the local player's; the others take players as they
		// connect.
		playerInfo = new MultiplayerPlayerInfo[count];
		for (int i = 0; i < count; i++) {
			playerInfo[i] = new MultiplayerPlayerInfo();
		}
		playerInfo[0].playerId = localPlayerId;
	}

	private void AddPlayerInfo(string playerId) {
		for (int i = 0; i < playerInfo.Length; i++) {
			if (playerInfo[i].playerId == null) {
				playerInfo[i].playerId = playerId;
				break;
			}
		}
		// Each player's hashId is the rank of its id among the match's ids: every device knows the
		// same ids, so all agree on the numbers.
		for (int i = 0; i < playerInfo.Length; i++) {
			playerInfo[i].hashId = 0;
			for (int j = 0; j < playerInfo.Length; j++) {
				if (playerInfo[j].playerId != null && string.CompareOrdinal(playerInfo[j].playerId, playerInfo[i].playerId) < 0) {
					playerInfo[i].hashId++;
				}
			}
		}
	}

	private void HandleDisconnects(bool sendDisconnectPacket) {
		GameCenterMatch.Disconnect(GameCenterMatch.LocalPlayerId);
	}

	private void DetermineHost() {
	}

	private void RoutePackets() {
		// Packets wait until the player info exists. The header's bytes 4..7 carry the sender's
		// match-wide hashId; they are replaced by its slot on this device (its index in playerInfo),
		// and packets from players not in the match are dropped. Those on channel 0, where the admin
		// packets are sent, are processed here first; every packet then goes to PacketEvent.
		if (playerInfo == null) {
			return;
		}
		foreach (byte[] packet in receivedPackets.ToArray()) {
			receivedPackets.Remove(packet);
			if (packet.Length < 12) {
				continue;
			}
			int hashId = System.BitConverter.ToInt32(packet, 4);
			int slot = System.Array.FindIndex(playerInfo, info => info.playerId != null && info.hashId == hashId);
			if (slot < 0) {
				continue;
			}
			System.BitConverter.GetBytes(slot).CopyTo(packet, 4);
			if (packet[1] == (byte)PacketChannel.NONE) {
				ProcessAdminPacket(packet);
			}
			if (PacketEvent != null) {
				PacketEvent(packet);
			}
		}
	}

	// admin packets
	private void ProcessAdminPacket(byte[] packet) {
		// Bytes 4..7 hold the sender's slot on this device, as RoutePackets left them.
		int slot = System.BitConverter.ToInt32(packet, 4);
		switch ((PacketType)packet[0]) {
			case PacketType.LOAD_COMPLETE:
				playerInfo[slot].loaded = true;
				break;
			case PacketType.HEART_BEAT:
				playerInfo[slot].lastReceivedHeartBeat = RealTime.time;
				break;
		}
	}

	private void Matched(int count) {
		matchingTimer = 0f;
		state = MultiplayerState.MATCHED;
	}

	private void Activity(int count) {

	}

	private void MatchmakerFoundMatch(int count) {
		// Results arriving after a cancel or timeout are ignored.
		if (state != MultiplayerState.FINDING_MATCH) {
			return;
		}

		// Player info must exist before packets are routed and the host is chosen.
		CreatePlayerInfo(GameCenterMatch.LocalPlayerId, count);

		RoutePackets();
		DetermineHost();

		Matched(count);
	}

	private void MatchmakerCancelled() {
	}

	private void FindMatchFailed(string error) {
	}

	private void FindMatchFinished(int count) {
	}

	private void PlayerConnected(string playerId) {
		// Connections outside matchmaking are ignored.
		if (state == MultiplayerState.FINDING_MATCH || state == MultiplayerState.MATCHED) {
			AddPlayerInfo(playerId);
			state = MultiplayerState.GET_PLAYER_IDS;
		}
	}

	private void PlayerDisconnected(string playerId) {
        // server should automatically remove all connections when they go down
	}

	private void InviteRequestWasReceived() {
	}

	private void PlayerBeganSpeaking(string playerId) {
        for (int i = 0; i < playerInfo.Length; i++) {
			if (playerInfo[i].playerId == playerId) {
				playerInfo[i].speaking = true;
				break;
			}
		}
	}

	private void PlayerStoppedSpeaking(string playerId) {
        for (int i = 0; i < playerInfo.Length; i++) {
			if (playerInfo[i].playerId == playerId) {
				playerInfo[i].speaking = false;
				break;
			}
		}
	}

	// activity
	private void FindActivityForGroupFailed(string error) {
	}

	private void FindActivityForGroupFinished(int count) {
	}

	private void PlayerAuthenticated() {
	}

	private void PlayerFailedToAuthenticate(string error) {
	}

	private void PlayerDataLoaded(List<GameCenterPlayer> players) {
	}

	private void LoadPlayerDataFailed(string error) {
	}

	private static void ReceivePacket(byte[] packet) {
		Instance.receivedPackets.Add(packet);
		Instance.RoutePackets();
	}

	private void AdjustTimeStep(float time, ref float delta) {
	}
}
