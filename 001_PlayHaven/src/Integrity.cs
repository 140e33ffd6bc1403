/*
 * Wraps two native status checks and names a string key for each.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public static class Integrity 
{
	[DllImport("__Internal")]
    public static extern bool IsJailbroken();

    [DllImport("__Internal")]
    public static extern bool IsEncrypted();
	
	/// <summary>
	/// Each key's text equals its constant name.
	/// </summary>
	public const string KEY_IS_JAILBROKEN = "KEY_IS_JAILBROKEN";
	public const string KEY_IS_ENCRYPTED = "KEY_IS_ENCRYPTED";
}
