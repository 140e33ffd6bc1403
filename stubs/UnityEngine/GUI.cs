// Stand-in for the Unity engine's immediate-mode GUI, screen and quality settings: nothing is
// drawn; labels are kept for the host to read and a button reports the click the host made
// (EngineHost.Click). Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// No font, colour or alignment is kept here, unlike Unity's GUIStyle; only the size is stored.
	/// </summary>
	public class GUIStyle
	{
		public int fontSize { get; set; }
	}

	public class GUISkin
	{
		public GUIStyle box { get; } = new GUIStyle();
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();
		internal static readonly HashSet<string> clicks = new HashSet<string>();

		public static GUISkin skin { get; } = new GUISkin();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			// A queued click answers true once, then is removed; another button with the same text
			// gets false.
			return clicks.Remove(text);
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect, GUIStyle style)
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void Label(string text)
		{
			GUI.labels.Add(text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.clicks.Remove(text);
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>
	/// The player's window: 1280 by 720 until the game sets a resolution.
	/// </summary>
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }

		public static Resolution currentResolution
		{
			// This is the window's size, unlike Unity, where windowed mode gives the desktop's
			// resolution.
			get { return new Resolution { width = width, height = height }; }
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The change applies at once; Unity applies it after the current frame.
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}

	public static class SystemInfo
	{
		public static bool supportsRenderTextures
		{
			get { return true; }
		}
	}
}
