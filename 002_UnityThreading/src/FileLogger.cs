using System;
using System.IO;
using UnityEngine;

namespace FRAG
{
	/// <summary>
	/// The game's own log file, kept under the persistent data folder on every platform.
	/// </summary>
	public static class FileLogger
	{
		public enum LogType
		{
			NORMAL,
			WARNING,
			ERROR
		}

		/// <summary>
		/// Appends the line to log.txt in the persistent data folder.
		/// </summary>
		public static void WriteLine(string line)
		{
			File.AppendAllText(Path.Combine(Application.persistentDataPath, "log.txt"), line + Environment.NewLine);
		}

		public static string GetDate()
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}

		public static string GetDebugLevelPrefix(LogType type)
		{
			switch (type)
			{
			case LogType.WARNING:
				return "Warning: ";
			case LogType.ERROR:
				return "Error: ";
			default:
				return "";
			}
		}
	}
}
