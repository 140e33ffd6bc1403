/*
 * Hooks Unity's log callback once. Each message is written to FileLogger with a date and a level
 * prefix, then passed to the callbacks added through RegisterLogCallback.
 */
using System;
using FRAG;

using UnityEngine;

public static class LogHandler
{
	//! Debug Page Scope Stuff.
	private static Application.LogCallback logHandlers = null;

	public static void RegisterLogCallback( Application.LogCallback callback )
	{
		// The Unity hook is installed only on the first call. Later calls only add to the
		// multicast delegate, so every registered callback receives each message.
		if( !registered )
		{
			Application.RegisterLogCallback( HandleLog );
			registered = true;
		}
		
		logHandlers += callback;
	}
	
	private static bool registered = false;
	
	private static void HandleLog( string logString, string stackTrace, LogType type )
	{
        // Convert and write to our cross-platform log
        FileLogger.LogType fileLoggerType = (type == LogType.Error || type == LogType.Assert || type == LogType.Exception)
                                        ? FileLogger.LogType.ERROR
                                        : (type == LogType.Warning) ? FileLogger.LogType.WARNING : FileLogger.LogType.NORMAL;
        FileLogger.WriteLine("[" + FileLogger.GetDate() + "]: " + FileLogger.GetDebugLevelPrefix(fileLoggerType) + logString);

        // The file line is written even when no callbacks are registered.
        if (logHandlers == null)
            return;
		
		logHandlers( logString, stackTrace, type );
	}
}
