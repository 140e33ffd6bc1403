/*
 * Exposes static read-only build settings: cheats flag, stage flag, build number.
 */
using UnityEngine;

public class AppConfigData
{
    public static readonly bool CheatsEnabled = false;

	public static readonly bool Stage = false;
	public static readonly int BuildNumber = 0;
}
