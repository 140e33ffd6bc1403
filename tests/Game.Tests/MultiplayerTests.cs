/*
 * Drives the multiplayer layer through GameCenterMatch: a Peer component registers as the other
 * player, Match makes the local Multiplayer singleton find it, and Send builds raw packets as if
 * the peer sent them. Payloads are packed with BitConverter, and private state such as state,
 * playerInfo and isGameRunning is read by field name. The tests cover matchmaking timeouts,
 * profile and load-complete packets, speaking flags, player-channel packets acting on a remote
 * AIPlayer, vehicle occupancy and two screen scripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
	const float Frame = 0.1f;
	/// <summary>
	/// Packet type codes go into header byte 0 and channel codes into byte 1 in Send.
	/// </summary>
	const int ProfilePacket = 0, LoadCompletePacket = 1, HeartBeatPacket = 2, TestDataPacket = 5;
	const int AdminChannel = 0, PlayerChannel = 1;
	const int KnockbackStun = 1, Revive = 2, Attachment = 3;

	public MultiplayerTests()
	{
		EngineHost.Reset();
		GameCenterMatch.LocalPlayerId = "local";
	}

	/// <summary>
	/// Another player's device: it looks for a match and keeps what reaches it.
	/// </summary>
	class Peer : MonoBehaviour
	{
		public int matchCount;
		public List<byte[]> received = new List<byte[]>();
		/// <summary>
		/// These handlers have no callers here; they take messages whose names match those the
		/// tests pass to GameCenterMatch.Callback.
		/// </summary>
		void MatchmakerFoundMatch(int count) { matchCount = count; }
		void ReceivePacket(byte[] packet) { received.Add(packet); }
	}

	static Peer Seek(string playerId = "peer")
	{
		Peer peer = new GameObject("Peer").AddComponent<Peer>();
		GameCenterMatch.FindMatch(playerId, peer, 1);
		return peer;
	}

	/// <summary>
	/// The local player looks for a match and finds the peer, who is its slot 1.
	/// </summary>
	static Multiplayer Match(out Peer peer, string peerId = "peer")
	{
		peer = Seek(peerId);
		Multiplayer multiplayer = Multiplayer.Instance;
		multiplayer.FindMultiplayerMatch(null, 0u, false);
		return multiplayer;
	}

	/// <summary>
	/// The peer sends a packet: the 12-byte header naming the sender's hashId (the peer's is 1),
	/// then the payload.
	/// </summary>
	static void Send(int type, int channel, byte[] payload, int hashId = 1)
	{
		// Header layout: byte 0 type, byte 1 channel, bytes 4–7 the hashId, other header bytes
		// zero. Send(Attachment, PlayerChannel, Ints(1, 2)) builds 20 bytes with the payload at
		// 12.
		byte[] packet = new byte[12 + payload.Length];
		packet[0] = (byte)type;
		packet[1] = (byte)channel;
		BitConverter.GetBytes(hashId).CopyTo(packet, 4);
		payload.CopyTo(packet, 12);
		GameCenterMatch.Send("peer", packet);
	}

	/// <summary>
	/// Each value takes four bytes in machine byte order, so five floats make a 20-byte payload.
	/// </summary>
	static byte[] Floats(params float[] values) { return values.SelectMany(BitConverter.GetBytes).ToArray(); }
	static byte[] Ints(params int[] values) { return values.SelectMany(BitConverter.GetBytes).ToArray(); }

	static string State(Multiplayer multiplayer) { return Scene.Field(multiplayer, "state").ToString(); }

	static bool Running(Multiplayer multiplayer) { return (bool)Scene.Field(multiplayer, "isGameRunning"); }

	static object Player(Multiplayer multiplayer, string field, int slot)
	{
		// playerInfo is an array indexed by slot: 0 is the local player and 1 the peer.
		return Scene.Field(((Array)Scene.Field(multiplayer, "playerInfo")).GetValue(slot), field);
	}

	[Fact]
	public void FindingAMatchTimesOutAfterFiveSecondsAndAMatchedGameAfterFifteen()
	{
		Multiplayer multiplayer = Multiplayer.Instance;
		multiplayer.FindMultiplayerMatch(null, 0u, false);
		// 4.9 s in the search is still running; by 5.4 s it is back to IDLE, a five-second limit.
		EngineHost.Run(4.9f, Frame);
		Assert.Equal("FINDING_MATCH", State(multiplayer));
		EngineHost.Run(0.5f, Frame);
		Assert.Equal("IDLE", State(multiplayer));
		// A device seeking after the timeout gets no match.
		Assert.Equal(0, Seek().matchCount);

		// A new search starts its own clock; a match found with no player connected yet times out.
		multiplayer.FindMultiplayerMatch(null, 2, 3, 0u, false);
		EngineHost.Step(Frame);
		Assert.Equal("FINDING_MATCH", State(multiplayer));
		GameCenterMatch.Callback(multiplayer, "MatchmakerFoundMatch", 3);
		// Once matched with no player connected, 14.9 s stays MATCHED and 15.2 s falls back to
		// IDLE.
		EngineHost.Run(14.9f, Frame);
		Assert.Equal("MATCHED", State(multiplayer));
		EngineHost.Run(0.3f, Frame);
		Assert.Equal("IDLE", State(multiplayer));
	}

	/// <summary>
	/// One device of a two-player match, its player's id given by the match service, loaded; what it
	/// sends reaches the other player's stand-in.
	/// </summary>
	static Peer Device(string local, string other, out Multiplayer multiplayer)
	{
		EngineHost.Reset();
		GameCenterMatch.LocalPlayerId = local;
		Peer peer;
		multiplayer = Match(out peer, other);
		multiplayer.Loading();
		multiplayer.FinishedLoading();
		return peer;
	}

	[Fact]
	public void EachDevicesLoadCompleteHeartBeatsAndStunReachItsPlayerOnTheOtherAndTheGameStopsWhenTheBeatsCease()
	{
		Multiplayer multiplayer;
		// The first device's last sent packet is its load-complete, which is replayed into the
		// second device as if the first sent it.
		byte[] secondLoaded = Device("G:2", "G:1", out multiplayer).received.Last();
		Peer second = Device("G:1", "G:2", out multiplayer);
		GameCenterMatch.Callback(multiplayer, "ReceivePacket", secondLoaded);
		EngineHost.Run(2.0f, Frame);
		Assert.True(Multiplayer.IsMultiplayerGame());
		multiplayer.SendPacket(PlayerChannel, KnockbackStun, Floats(2.5f, 0.75f, 3.0f, 0.0f, 2.0f), true);

		Device("G:2", "G:1", out multiplayer);
		MultiplayerPacketManager manager;
		AIPlayer remote = Remote(out manager);
		// Everything the second device sent, heartbeats and the stun included, is replayed into a
		// rebuilt first device one frame at a time.
		foreach (byte[] packet in second.received)
		{
			GameCenterMatch.Callback(multiplayer, "ReceivePacket", packet);
			EngineHost.Step(Frame);
		}
		// The first payload float becomes the knock-back speed and the second the stun time.
		Assert.True(remote.stunned && remote.stunTimer == 0.75f && remote.knockBackSpeed == 2.5f);
		Assert.True(Multiplayer.IsMultiplayerGame() && Running(multiplayer));
		EngineHost.Run(1.1f, Frame);
		Assert.True(Running(multiplayer));
		// With no more replayed heartbeats the game stops running between 1.1 s and 1.4 s after
		// the last one.
		EngineHost.Run(0.3f, Frame);
		Assert.False(Running(multiplayer));
	}

	[Fact]
	public void PlayersAreMarkedLoadedAndSpeaking()
	{
		Peer peer;
		Multiplayer multiplayer = Match(out peer);
		multiplayer.Loading();
		multiplayer.FinishedLoading();
		Send(LoadCompletePacket, AdminChannel, new byte[0]);
		GameCenterMatch.Callback(multiplayer, "PlayerBeganSpeaking", "peer");
		// The local slot is marked loaded by FinishedLoading and slot 1 by the load-complete
		// packet; only the peer is speaking.
		Assert.Equal(new object[] { true, true, false, true }, new[] { Player(multiplayer, "loaded", 0), Player(multiplayer, "loaded", 1), Player(multiplayer, "speaking", 0), Player(multiplayer, "speaking", 1) });

		GameCenterMatch.Callback(multiplayer, "PlayerStoppedSpeaking", "peer");
		multiplayer.ClearLoadedFlags();
		Assert.Equal(new object[] { false, false, false }, new[] { Player(multiplayer, "loaded", 0), Player(multiplayer, "loaded", 1), Player(multiplayer, "speaking", 1) });
	}

	[Fact]
	public void SetPlayerProfileAndLoadingSendTheProfileThenFinishedLoadingTheLoadComplete()
	{
		Peer peer;
		Multiplayer multiplayer = Match(out peer);
		multiplayer.SetPlayerProfile(new byte[] { 4, 2 }, false);
		multiplayer.Loading();
		multiplayer.FinishedLoading();

		Assert.Equal(new[] { ProfilePacket, LoadCompletePacket }, peer.received.Select(p => (int)p[0]));
		// The profile bytes follow the 12-byte header unchanged, and load-complete is a bare
		// header.
		Assert.Equal(new byte[] { 4, 2 }, peer.received[0].Skip(12));
		Assert.Equal(12, peer.received[1].Length);
	}

	[Fact]
	public void MatchResultsAndConnectionsOutsideMatchmakingAreIgnored()
	{
		Multiplayer multiplayer = Multiplayer.Instance;
		GameCenterMatch.Callback(multiplayer, "MatchmakerFoundMatch", 2);
		GameCenterMatch.Callback(multiplayer, "PlayerConnected", "peer");
		Assert.Equal("IDLE", State(multiplayer));
		// Outside matchmaking no player table is even created.
		Assert.Null(Scene.Field(multiplayer, "playerInfo"));
	}

	/// <summary>
	/// The remote player of slot 1, its follow and targeting off as while it drives, and the packet
	/// manager that found it in the level.
	/// </summary>
	static AIPlayer Remote(out MultiplayerPacketManager manager)
	{
		// hashId 1 matches the default sender id in Send, so packets reach this remote.
		AIPlayer remote = Scene.Place<AIPlayer>("Remote", a => a.multiplayerHashId = 1);
		remote.transform.position = new Vector3(5.0f, 0.0f, 5.0f);
		// These are disabled here and expected to be re-enabled when the remote leaves a vehicle.
		remote.gameObject.AddComponent<FollowTargetMovementController>().enabled = false;
		remote.gameObject.AddComponent<AngleThresholdTargetingBehavior>().enabled = false;
		remote.gameObject.AddComponent<ClosestTargetingBehavior>().enabled = false;
		manager = MultiplayerPacketManager.Instance;
		manager.FinishedLoading();
		return remote;
	}

	[Fact]
	public void PlayerPacketsSetTheRemotesGunAttachmentAndStunAndKnockItBack()
	{
		Peer peer;
		Match(out peer);
		MultiplayerPacketManager manager;
		AIPlayer remote = Remote(out manager);
		remote.WeaponManager = remote.gameObject.AddComponent<GunManager>();
		Gun rifle = new GameObject("Rifle").AddComponent<Gun>();
		remote.WeaponManager.Guns[1] = rifle;

		Send(Attachment, PlayerChannel, Ints(1, 2));
		Send(KnockbackStun, PlayerChannel, Floats(4.0f, 1.5f, 2.0f, 0.0f, 1.0f));

		// Ints(1, 2) is expected to set attachment slot 2 on the remote's gun at index 1.
		Assert.Equal(2, rifle.AttachmentSlot);
		Assert.True(remote.stunned);
		Assert.Equal(1.5f, remote.stunTimer);
		Assert.Equal(4.0f, remote.knockBackSpeed);
		Assert.Equal(new Vector3(3.0f, 1.0f, 4.0f), remote.knockBackDirection);
	}

	[Fact]
	public void AStunWithoutKnockbackLeavesTheKnockBackAndPacketsForNoRemoteOrTooShortAreDropped()
	{
		Peer peer;
		Match(out peer);
		MultiplayerPacketManager manager;
		AIPlayer remote = Remote(out manager);

		Send(KnockbackStun, PlayerChannel, Floats(0.0f, 1.5f, 2.0f, 0.0f, 1.0f));
		Assert.True(remote.stunned);
		// A zero speed still stuns but leaves the knock-back speed at zero.
		Assert.Equal(0.0f, remote.knockBackSpeed);

		remote.stunTimer = 0.0f;
		// A sender hashId of 7 matches no remote, and the next payload has four floats (16 bytes)
		// instead of five, so the timer reset to zero must stay there.
		Send(KnockbackStun, PlayerChannel, Floats(4.0f, 1.5f, 2.0f, 0.0f, 1.0f), 7);
		Send(KnockbackStun, PlayerChannel, Floats(4.0f, 1.5f, 2.0f, 0.0f));
		Assert.Equal(0.0f, remote.stunTimer);
	}

	[Fact]
	public void EnterAndExitVehicleKeepTheLocalAndRemoteOccupancyAndReviveShowsTheRemotesVehicle()
	{
		Peer peer;
		Match(out peer);
		MultiplayerPacketManager manager;
		AIPlayer remote = Remote(out manager);
		Actor local = Scene.Place<Actor>("Local");
		GameObject healthBar = new GameObject("HealthBar");
		healthBar.SetActive(false);
		Vehicle buggy = Scene.Place<Vehicle>("Buggy", v => v.healthBarHUD = healthBar);
		Vehicle jeep = Scene.Place<Vehicle>("Jeep");

		manager.EnterVehicle(jeep, local);
		manager.EnterVehicle(buggy, remote);
		Assert.Same(jeep, Scene.Field(Scene.Field(manager, "localPlayer"), "vehicle"));
		// Entering a vehicle is expected to record it on the local player and turn off crosshair
		// movement.
		Assert.False((bool)Scene.Field(jeep, "allowedCrosshairMovement"));

		Send(Revive, PlayerChannel, new byte[0]);
		// Revive puts the remote's vehicle on the HUD and shows its hidden health bar.
		Assert.Same(buggy, PlayerManager.Instance.hudEntity);
		Assert.True(healthBar.activeSelf);

		manager.ExitVehicle(local);
		manager.ExitVehicle(remote);
		Assert.Null(Scene.Field(Scene.Field(manager, "localPlayer"), "vehicle"));
		Assert.True(remote.GetComponent<FollowTargetMovementController>().enabled && remote.GetComponent<AngleThresholdTargetingBehavior>().enabled && remote.GetComponent<ClosestTargetingBehavior>().enabled);

		// Out of its vehicle, or disabled, the remote shows no health bar on revive.
		PlayerManager.Instance.SetEntityHUD(null);
		Send(Revive, PlayerChannel, new byte[0]);
		manager.EnterVehicle(buggy, remote);
		remote.enabled = false;
		Send(Revive, PlayerChannel, new byte[0]);
		Assert.Null(PlayerManager.Instance.hudEntity);
	}

	[Fact]
	public void TheTestScreenShowsEachReceivedPacketsTextPartByPart()
	{
		Scene.Place<TestScript>("TestScreen");
		Peer peer;
		Match(out peer);
		List<string> shown = new List<string>();
		// The repeated text shows its next part each time ("red", then "green"), and a text with
		// no separator shows whole.
		foreach (string text in new[] { "red;green;blue", "red;green;blue", "white" })
		{
			Send(TestDataPacket, AdminChannel, Encoding.ASCII.GetBytes(text));
			EngineHost.Step(Frame);
			// Only the last GUI label drawn in each frame is kept.
			shown.Add(EngineHost.GuiLabels.Last());
		}
		Assert.Equal(new[] { "red", "green", "white" }, shown);
	}

	[Fact]
	public void EachPressOfLEarnsThePlayerXPTwice()
	{
		Scene.Place<MultiplayerMissionWin>("MissionWin");
		// xpEarned is static, so the gain is measured from whatever it held before this test.
		int earned = CloudSyncLink.xpEarned;
		EngineHost.SetKey(KeyCode.L, true);
		EngineHost.Step(Frame);
		EngineHost.Step(Frame);
		// Holding L across two frames is expected to add 2000 in total.
		Assert.Equal(earned + 2000, CloudSyncLink.xpEarned);
	}
}
