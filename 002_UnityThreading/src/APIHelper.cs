using UnityEngine;

/// <summary>
/// Questions about the platform the game runs on, and its native plug-ins.
/// </summary>
public static class APIHelper
{
	public static bool IsEditor()
	{
		return Application.isEditor;
	}

	/// <summary>
	/// True for a desktop build exported for the Mac.
	/// </summary>
	public static bool IsExportedMac()
	{
		return Application.platform == RuntimePlatform.OSXPlayer;
	}

	public static bool IsWindowsOS()
	{
		return Application.platform == RuntimePlatform.WindowsPlayer;
	}

	/// <summary>
	/// The plug-in component on the object of that name, made when the scene lacks it.
	/// </summary>
	public static T GetiOSPlugin<T>(string name) where T : Component
	{
		GameObject plugin = GameObject.Find(name);
		if (plugin == null)
			plugin = new GameObject(name);
		T component = plugin.GetComponent<T>();
		return component != null ? component : plugin.AddComponent<T>();
	}

	/// <summary>
	/// The camera the gameplay view is drawn with.
	/// </summary>
	public static Camera GetCurrentInterpolatedCamera()
	{
		return Camera.main;
	}
}
