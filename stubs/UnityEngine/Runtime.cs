// Stand-in for the Unity engine's Time, Debug, Application, Input and the script attributes. The
// host (EngineHost) advances the clock and feeds the input. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	/// <summary>
	/// Writes to the console and hands each line to the log callback, as the engine does.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Write(message, LogType.Log);
		}

		public static void Log(object message, Object context)
		{
			Write(message, LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Write(message, LogType.Warning);
		}

		public static void LogError(object message)
		{
			Write(message, LogType.Error);
		}

		public static void LogException(Exception exception)
		{
			Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace);
		}

		static void Write(object message, LogType type, string stackTrace = "")
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
			if (Application.logCallback != null)
				Application.logCallback(text, stackTrace, type);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback logCallback;

		/// <summary>
		/// The one log handler; a later call replaces it.
		/// </summary>
		public static void RegisterLogCallback(LogCallback handler)
		{
			logCallback = handler;
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		/// <summary>
		/// The platform the player was built for, as the host says (EngineHost.Platform).
		/// </summary>
		public static RuntimePlatform platform
		{
			get { return EngineHost.Platform; }
		}

		/// <summary>
		/// The game's data, under the host's data folder.
		/// </summary>
		public static string dataPath
		{
			get { return Folder("Data"); }
		}

		/// <summary>
		/// The player's saved files, under the host's data folder.
		/// </summary>
		public static string persistentDataPath
		{
			get { return Folder("Persistent"); }
		}

		static string Folder(string name)
		{
			string path = Path.Combine(EngineHost.DataFolder, name);
			Directory.CreateDirectory(path);
			return path;
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		LinuxPlayer = 13
	}

	public enum KeyCode
	{
		None = 0,
		A = 97,
		D = 100,
		L = 108,
		S = 115,
		W = 119,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	/// <summary>
	/// Keys, buttons and axes as the host sets them (EngineHost.SetKey, SetButton, SetAxis).
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> pressedThisFrame = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key.ToString());
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressedThisFrame.Contains(key.ToString());
		}

		public static bool GetButtonDown(string buttonName)
		{
			return pressedThisFrame.Contains(buttonName);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// Marks a private field that Instantiate copies, as it copies public ones.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>
	/// AddComponent adds the required component first where the object lacks it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}
}

/// <summary>
/// Marks a method that native code calls back (AOT), as the player's scripts see it.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type)
	{
	}
}
