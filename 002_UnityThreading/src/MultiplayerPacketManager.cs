/*
 * Receives game packets from the Multiplayer singleton and applies them to the remote players'
 * actors. Awake builds one RemotePlayerInfo per possible player and subscribes to PacketEvent.
 * Once the level holds the players, FinishedLoading fills each remote slot with its player's AI
 * and behavior components. OnReceivedPacket reads the 12-byte header and, for channel GAME_FIRST,
 * switches on the type byte to a handler. EnterVehicle, ExitVehicle and SetVehicle keep each
 * player's current vehicle, with slot 0 standing for the local player.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MultiplayerPacketManager : SingletonMonoBehavior<MultiplayerPacketManager> {
	private const float queueRetryPeriod = 0.1f;
	float timeStart;	// debug
	public float playerStatePeriod;
	public static byte instantiateOnAccess = 1;
	int planet;
	int mission;
	bool missionCountdownPressed;

	Multiplayer multiplayer;

	/// BrotherPacketType
	private enum BrotherPacketType {
		/// <summary>
		/// These values are matched against the packet's type byte, so their order is part of the
		/// wire format: inserting a member shifts every later value.
		/// </summary>
		PLAYER_LOCATION = 0,
		KNOCKBACK_STUN,
		REVIVE,
		ATTACHMENT,
		VEHICLE_LOCATION,
		VEHICLE_ACTION,
		STATISTICS,
		SCORE_SIMPLE,
		SCORE_DETAILED,
        MISSION_COUNTDOWN
	}

	/// GamePacketChannel
	public enum GamePacketChannel {
		/// <summary>
		/// PLAYER equals Multiplayer.PacketChannel.GAME_FIRST, the only game channel
		/// OnReceivedPacket handles; ENEMY, PROP and DROP follow as 2, 3 and 4.
		/// </summary>
		PLAYER = 1,
		ENEMY,
		PROP,
        DROP
	}

	/// EnemyPacketType
	private enum EnemyPacketType {
		SPAWN = 0,
		HEALTH,
		SHIELD,
		KNOCKBACK,
		TARGET,
		METEOR_START
	}

	/// PropPacketType
	private enum PropPacketType {
		HEALTH = 0
	}

	/// DropPacketType
	private enum DropPacketType {
		AIRDROP_SPAWN = 0,
		AIRDROP_LAUNCH,
        LOOT_SPAWN,
        PICKUP_COLLISION
	}

	/// LocalPlayerInfo
	private class LocalPlayerInfo {
		public Player player;
		public Vehicle vehicle;

		/// <summary>
		/// Set once the local player has entered a vehicle.
		/// </summary>
		public bool initialized;
	}

	private LocalPlayerInfo localPlayer;

	/// RemotePlayerInfo
	private class RemotePlayerInfo {
		public AIPlayer aiPlayer;
		public Vehicle vehicle;
		public FollowTargetMovementController followTargetMovementController;
		public AngleThresholdTargetingBehavior angleThresholdTargetingBehavior;
		public ClosestTargetingBehavior closestTargetingBehavior;

		public float lastLocationTimestamp;

		public int statKills;
		public int statExperience;
		public int statXplodium;
		public int score;
		public int streak;
		public int multiplier;
	}

	private RemotePlayerInfo[] remotePlayer;

	protected List<ProximitySpawnManager> proximitySpawner;

	private float playerTimer;

    private int enemyId = 0;

	private float queueTimer;
	private List<byte[]> packetQueue;

	private DamagePayload damagePayload;

	/// <summary>
	/// Shared read cursor. ProcessPlayerKnockbackStunPacket resets it to 12 before reading, while
	/// OnReceivedPacket uses a local variable of the same name instead.
	/// </summary>
	private byte[] bytes;
	private int offset;

	/// PendingCollision
	private class PendingCollision {
		public int hashId;
        public float oldestTimeStamp;
        public int actorHashId;
		public int numSubmissions;
		public float timeout;
	}

	private List<PendingCollision> pendingCollision;

	private ProfileManager profileManager;
	
	public int Planet {
		set {
		}
	}

	public int Mission {
		set {
		}
	}

	public bool MissionCountdownPressed {
		set {
		}
	}

	void Awake() {
		// remotePlayer is indexed by the sender's slot on this device (the multiplayerHashId of its
		// actor); slot 0 is the local player's and stays unused.
		localPlayer = new LocalPlayerInfo();
		// Sized by Multiplayer.maximumPlayers, so a slot is valid only below that count.
		remotePlayer = new RemotePlayerInfo[Multiplayer.maximumPlayers];
		for (int i = 0; i < remotePlayer.Length; i++) {
			remotePlayer[i] = new RemotePlayerInfo();
		}

		multiplayer = Multiplayer.Instance;
		// Subscribed here and removed in OnDestroy, so every packet routed while this object lives
		// arrives at OnReceivedPacket.
		multiplayer.PacketEvent += OnReceivedPacket;
	}

	void OnDestroy() {
		// Drops the Awake subscription, so the Multiplayer singleton no longer holds this object's
		// handler.
		multiplayer.PacketEvent -= OnReceivedPacket;
	}

	public void Reset() {
	}

	public void FinishedLoading() {
		// The level holds the remote players now. Each slot takes its player's AI and behaviors.
		for (int i = 1; i < remotePlayer.Length; i++) {
			// Finds the actor whose multiplayerHashId equals the slot. A slot with no actor keeps
			// whatever components it already had.
			GameObject player = multiplayer.GetPlayerInstance(i, false);
			if (player != null) {
				remotePlayer[i].aiPlayer = player.GetComponent<AIPlayer>();
				remotePlayer[i].followTargetMovementController = player.GetComponent<FollowTargetMovementController>();
				remotePlayer[i].angleThresholdTargetingBehavior = player.GetComponent<AngleThresholdTargetingBehavior>();
				remotePlayer[i].closestTargetingBehavior = player.GetComponent<ClosestTargetingBehavior>();
			}
		}
	}

	void Update() {
		playerTimer += RealTime.deltaTime;
		queueTimer += RealTime.deltaTime;
	}

	protected void OnReceivedPacket(byte[] bytes) {
		// The header is 12 bytes: type at 0, channel at 1, hashId at 4..7 and time at 8..11. Multiplayer
		// has put the sender's slot on this device in place of its match-wide hashId.
		if (bytes == null || bytes.Length < 12) {
			return;
		}

		// Read unsigned and then cast, so a value above int.MaxValue turns negative and fails the
		// range check below.
		int hashId = (int)BitConverter.ToUInt32(bytes, 4);
		// 8 is where the time field starts; after it, offset points at the payload at 12.
		int offset = 8;

		// The sender's time stamp, passed on to the location handlers.
		float time = BitConverter.ToSingle(bytes, offset);
		offset += 4;

		byte channel = bytes[1];
		switch (channel) {
			case (byte)Multiplayer.PacketChannel.GAME_FIRST:
			{
				// Rejects sender slots outside remotePlayer before any handler indexes it.
				if (remotePlayer == null || hashId < 0 || hashId >= remotePlayer.Length) {
					break;
				}

				byte packetType = bytes[0];
				switch (packetType) {
					case (byte)BrotherPacketType.PLAYER_LOCATION:
						ProcessPlayerLocationPacket(bytes, hashId, time);
						break;
					case (byte)BrotherPacketType.KNOCKBACK_STUN:
						ProcessPlayerKnockbackStunPacket(bytes, hashId);
						break;
					case (byte)BrotherPacketType.REVIVE:
						ProcessPlayerRevivePacket(hashId);
						break;
					case (byte)BrotherPacketType.ATTACHMENT:
						{
							// Needs two ints at offsets 12 and 16, so at least 20 bytes.
							if (bytes.Length < 20) {
								break;
							}

							int gunIndex = BitConverter.ToInt32(bytes, 12);
							int attachmentSlot = BitConverter.ToInt32(bytes, 16);

							// Needs the slot's aiPlayer, set by FinishedLoading or EnterVehicle.
							var guns = remotePlayer[hashId].aiPlayer.WeaponManager.Guns;
							// An out-of-range gun index drops the packet: with guns 0..2, index 3
							// is ignored.
							if (!IsValidIndex(guns, gunIndex)) {
								break;
							}

							guns[gunIndex].AttachmentSlot = attachmentSlot;
						}
						break;
					case (byte)BrotherPacketType.VEHICLE_LOCATION:
						ProcessVehicleLocationPacket(bytes, hashId, time);
						break;
					case (byte)BrotherPacketType.VEHICLE_ACTION:
						break;
					case (byte)BrotherPacketType.STATISTICS:
						ProcessMissionStatsPacket(bytes, hashId);
						break;
					case (byte)BrotherPacketType.SCORE_SIMPLE:
					case (byte)BrotherPacketType.SCORE_DETAILED:
						// Both score types share one handler, and the flag tells it which one
						// arrived.
						bool detailed = (packetType == (byte)BrotherPacketType.SCORE_DETAILED);
						ProcessScorePacket(bytes, hashId, detailed);
						break;
					case (byte)BrotherPacketType.MISSION_COUNTDOWN:
						ProcessMissionCountdownPacket();
						break;
				}
				break;
			}
			case (byte)Multiplayer.PacketChannel.ADMIN:
				// Packets on ADMIN and on any other channel are ignored here.
				break;
		}
	}

	private void SendPlayerLocationPacket() {
	}

	private void ProcessPlayerLocationPacket(byte[] bytes, int hashId, float time) {
	}

	// localPlayer
	public void EnterVehicle(Vehicle vehicle, Actor actor) {
		// Slot 0 is the local player; any other id indexes remotePlayer directly.
		if (actor.multiplayerHashId == 0) {
			localPlayer.initialized = true;
		} else {
			// Records the remote actor's AIPlayer on entry, the same field FinishedLoading fills.
			remotePlayer[actor.multiplayerHashId].aiPlayer = actor.GetComponent<AIPlayer>();
		}

		SetVehicle(vehicle, actor);
	}

	public void ExitVehicle(Actor actor) {
		// The vehicle is cleared before the local check, so local and remote players both lose it.
		SetVehicle(null, actor);
		if (actor.multiplayerHashId == 0) {
			return;
		}

		RemotePlayerInfo remote = remotePlayer[actor.multiplayerHashId];
		// Leaving a vehicle turns the remote player's following and targeting back on. All three
		// components must have been found by FinishedLoading.
		remote.followTargetMovementController.enabled = true;
		remote.angleThresholdTargetingBehavior.enabled = true;
		remote.closestTargetingBehavior.enabled = true;
	}

	private void SetVehicle(Vehicle vehicle, Actor actor) {
		if (actor.multiplayerHashId == 0) {
			localPlayer.vehicle = vehicle;
		} else {
			remotePlayer[actor.multiplayerHashId].vehicle = vehicle;
		}

		if (vehicle != null) {
			// Any vehicle entered through this class gets its crosshair movement turned off.
			// Clearing the vehicle leaves the old one as it was.
			vehicle.SetAllowedCrosshairMovement(false);
		}
	}

	private void SendVehicleLocationPacket() {
	}

	private void ProcessVehicleLocationPacket(byte[] bytes, int hashId, float time) {
	}

	public void SendVehicleActiveActionPacket(int action) {
	}

	public void SendPlayerKnockbackStunPacket(float knockBackVelocity, Vector3 location, float stunDuration) {
	}

	private void ProcessPlayerKnockbackStunPacket(byte[] bytes, int hashId) {
		// Five floats after the header: knockback, stun, then target x, y and z. That is 12 + 5 × 4
		// = 32 bytes.
		if (bytes.Length < 32) {
			return;
		}

		// Reuses the shared offset field as the cursor, starting at the first payload byte.
		offset = 12;

		float knockbackVelocity = BitConverter.ToSingle(bytes, offset);
		offset += 4;

		float stunDuration = BitConverter.ToSingle(bytes, offset);
		offset += 4;

		Vector3 target = Vector3.zero;
		target.x = BitConverter.ToSingle(bytes, offset);
		offset += 4;
		target.y = BitConverter.ToSingle(bytes, offset);
		offset += 4;
		target.z = BitConverter.ToSingle(bytes, offset);
		offset += 4;

		AIPlayer aiPlayer = remotePlayer[hashId].aiPlayer;
		// The stun takes effect at once with the sent duration; knockback applies only when its
		// speed is positive.
		aiPlayer.stunned = true;
		
		aiPlayer.stunTimer = stunDuration;

		Vector3 dir = aiPlayer.transform.position - target;

		if (knockbackVelocity > 0f) {
			aiPlayer.knockBackSpeed = knockbackVelocity;
			// Pushes away from the sent point on the ground plane, with a fixed upward component
			// of 1. A player at (4, 0, 0) hit from (1, 0, 0) gets the direction (3, 1, 0).
			aiPlayer.knockBackDirection = new Vector3(dir.x, 1f, dir.z);
		}
	}

	public void SendPlayerRevivePacket() {
	}

	private void ProcessPlayerRevivePacket(int hashId) {
        // The health bar is shown again only when the remote player has a vehicle and its AIPlayer
        // is enabled.
        bool healthbarVisible = remotePlayer[hashId].aiPlayer.enabled;
        if (remotePlayer[hashId].vehicle != null) {
            if (healthbarVisible) {
                remotePlayer[hashId].vehicle.RegisterWithHUD();
                remotePlayer[hashId].vehicle.healthBarHUD.SetActive(true);
            }
        }
	}

	public void SendPlayerAttachmentPacket(int gunIndex, int attachmentSlot) {
	}

	public void SendEnemySpawnPacket(uint spawnerId, int entityId, int targetHashId, Vector3 spawnLocation, Vector3 spawnDirection) {
	}

	public void SendEnemyHealthPacket(int id, float health, bool canGib, float stunDuration, float knockBackVelocity, Vector3 location) {
	}

	public void SendEnemyShieldPacket(int id, float damagePoints, ShieldRingLayerType shieldRingType, Vector3 location) {
	}

	public void SendEnemyTargetPacket(int id, int targetHashId) {
	}

	public void SendPropHealthPacket(int id, float health) {
	}

	private void ProcessPropHealthPacket(byte[] bytes) {
	}

	public void SendAirDropSpawnPacket(Vector3 spawnLocation, Vector3 spawnDirection, int entityIndex) {
	}

	private void ProcessAirDropSpawnPacket(byte[] bytes) {
	}

	public void SendAirDropLaunchPacket(int dropIndex) {
	}

	private void ProcessAirDropLaunchPacket(byte[] bytes) {
	}

    public void SendLootSpawnPacket(int lootIndex, int tierIndex, int rarityIndex, int groupIndex, Vector3 spawnLocation, int multiplayerId, bool multiplayerExclusive) {
    }

    private void ProcessLootSpawnPacket(byte[] bytes) {
    }

    public void SendPickupCollisionPacket(Entity entity, bool multiplayerExlusive) {
    }

    private void ProcessPickupCollisionPacket(byte[] bytes, int hashId, float packetTime) {
    }

    public void SendMeteorStartPacket(Vector3 offset, float duration, int targetHashId) {
	}

	private void ProcessMeteorStartPacket(byte[] bytes) {
	}

	public void SendMissionStatsPacket(int kills, int experience, int xplodium) {
	}

    private void ProcessMissionStatsPacket(byte[] bytes, int hashId)
    {
	}

	public void SendScorePacket(int score) {
	}

	public void SendScorePacket(int score, int streak, int multiplier) {
	}

	private void ProcessScorePacket(byte[] bytes, int hashId, bool detailed) {
	}

    public void SendMissionCountdownPacket() {
	}

    private void ProcessMissionCountdownPacket() {
	}

	private void WritePacket(int packetLength) {
	}

	private void WriteInt(int data) {
	}

	private void WriteUInt(uint data) {
	}

	private void WriteBool(bool data) {
	}

	private void WriteFloat(float data) {
	}

	/// <summary>
	/// Writes x, y and z in that order, the same order in which the knockback reader takes a point.
	/// </summary>
	private void WriteVector3(Vector3 data) {
		WriteFloat(data.x);
		WriteFloat(data.y);
		WriteFloat(data.z);
	}

	private void ReadPacket(byte[] bytes) {
	}

	private static bool IsValidIndex<T>(IList<T> list, int index) {
		// False for a null list and for any index outside 0..Count-1.
		return list != null && index >= 0 && index < list.Count;
	}
}
