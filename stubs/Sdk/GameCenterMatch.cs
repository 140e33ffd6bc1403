// Plain stand-in for the game-service SDK's real-time match: players looking for a match are
// matched once each has as many others as it asked for, and what one player sends reaches the
// others. The SDK answers each player through the callbacks of its listener, called by name as
// the SDK's native side does. Not the SDK.
using System.Collections.Generic;
using System.Reflection;

public static class GameCenterMatch
{
	class Participant
	{
		public string playerId;
		public object listener;
		public int minPlayers;
	}

	/// <summary>
	/// The id of this device's signed-in player, as the service gives it; the host sets another to
	/// stand for another device.
	/// </summary>
	public static string LocalPlayerId = "local";

	static readonly List<Participant> seeking = new List<Participant>();
	static readonly List<Participant> match = new List<Participant>();

	/// <summary>
	/// Looks for a match with at least minPlayers other players. Once everyone looking has enough
	/// others, each gets MatchmakerFoundMatch(count of players) and PlayerConnected(id) for every
	/// other player.
	/// </summary>
	public static void FindMatch(string playerId, object listener, int minPlayers)
	{
		Disconnect(playerId);
		seeking.Add(new Participant { playerId = playerId, listener = listener, minPlayers = minPlayers });
		foreach (Participant p in seeking)
			if (seeking.Count - 1 < p.minPlayers)
				return;
		match.Clear();
		match.AddRange(seeking);
		seeking.Clear();
		foreach (Participant p in match.ToArray())
			Callback(p.listener, "MatchmakerFoundMatch", match.Count);
		foreach (Participant p in match.ToArray())
			foreach (Participant other in match.ToArray())
				if (other != p)
					Callback(p.listener, "PlayerConnected", other.playerId);
	}

	/// <summary>
	/// The packet reaches every other player of the sender's match through ReceivePacket(bytes).
	/// </summary>
	public static void Send(string playerId, byte[] packet)
	{
		if (Find(match, playerId) == null)
			return;
		foreach (Participant p in match.ToArray())
			if (p.playerId != playerId)
				Callback(p.listener, "ReceivePacket", (byte[])packet.Clone());
	}

	/// <summary>
	/// The player stops looking or leaves its match; the others get PlayerDisconnected(id).
	/// </summary>
	public static void Disconnect(string playerId)
	{
		seeking.Remove(Find(seeking, playerId));
		Participant leaving = Find(match, playerId);
		if (leaving == null)
			return;
		match.Remove(leaving);
		foreach (Participant p in match.ToArray())
			Callback(p.listener, "PlayerDisconnected", playerId);
	}

	/// <summary>
	/// Calls the listener's callback of that name (private or static ones too), if it has one.
	/// </summary>
	public static void Callback(object listener, string name, params object[] args)
	{
		foreach (MethodInfo method in listener.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
			if (method.Name == name && method.GetParameters().Length == args.Length)
			{
				method.Invoke(method.IsStatic ? null : listener, args);
				return;
			}
	}

	/// <summary>
	/// The player of that id; a player whose object is gone (destroyed by the engine) has left.
	/// </summary>
	static Participant Find(List<Participant> players, string playerId)
	{
		players.RemoveAll(p => p.listener is UnityEngine.Object o && o == null);
		return players.Find(p => p.playerId == playerId);
	}
}
