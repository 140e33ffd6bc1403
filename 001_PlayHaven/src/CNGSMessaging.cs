using System;
using System.Diagnostics;

/// <summary>
/// The network clock used off the device: the machine's UTC time and the time since the game
/// started.
/// </summary>
public static class CNGSMessaging
{
	private static readonly Stopwatch uptime = Stopwatch.StartNew();

	public static Int64 m_FakeUTCTimeMilliseconds
	{
		get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
	}

	public static Int64 m_FakeUptimeMilliseconds
	{
		get { return uptime.ElapsedMilliseconds; }
	}

	public static Int64 m_FakeUTCTimeSeconds
	{
		get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}

	public static Int64 m_FakeUptimeSeconds
	{
		get { return uptime.ElapsedMilliseconds / 1000; }
	}
}
