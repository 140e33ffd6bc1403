/*
 * Static helpers that call native functions linked into the app under "__Internal", for network
 * status and current memory use. It also keeps a peak-memory value alongside ReportMemory.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public static class NativeUtils
{
	public enum NetworkType
	{
		NetNone = 0,
		NetWiFi = 1,
		Net3G = 2
	}

	private const string m_ExternalFileName = "__Internal";

	[DllImport("__Internal")]
	private static extern int NetworkStatus();

	[DllImport("__Internal", CharSet = CharSet.Ansi)]
	private static extern int MT_GetCurrentMemoryBytes();

	private static int peakMemory;

	public static void ReportMemory(string eventName)
	{
	}
}
