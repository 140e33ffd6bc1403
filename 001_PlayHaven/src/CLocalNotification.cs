/*
 * Declares native entry points, resolved by name from code linked into the app, for scheduling and
 * cancelling local notifications, lowering or clearing a badge count, reading a payload string,
 * checking support and turning the feature on or off. Public static methods sit alongside the
 * private externs, with ScheduleNotification overloaded to take the fire time either as a DateTime
 * or as a long count of seconds, with or without a sound file name and launch image. Only the
 * payload getter is itself a public extern.
 */
using System;
using System.Runtime.InteropServices;

public class CLocalNotification
{
	
	/// <summary>
	/// The "__Internal" library name makes the runtime look up each EntryPoint in the executable
	/// itself rather than in a separate library.
	/// </summary>
	private const string m_ExternalFileName = "__Internal";
	
	[DllImport (m_ExternalFileName, EntryPoint="LocalNotification_ScheduleNotification")]
	private static extern void LocalNotification_ScheduleNotification(long fireDateTimeSeconds, String alertText, String alertAction, String soundfileName ,String launchImage);

    [DllImport(m_ExternalFileName, EntryPoint = "LocalNotification_CancelAllLocalNotifications")]
    private static extern void LocalNotification_CancelAllLocalNotifications();

    [DllImport(m_ExternalFileName, EntryPoint = "LocalNotification_DecreaseBadgeCountBy")]
    private static extern void LocalNotification_DecreaseBadgeCountBy(int count);

    [DllImport(m_ExternalFileName, EntryPoint = "LocalNotification_ClearBadgeCount")]
    private static extern void LocalNotification_ClearBadgeCount();

    [DllImport(m_ExternalFileName, EntryPoint = "LocalNotification_GetPayLoad")]
	public static extern string LocalNotification_GetPayLoad();

	[DllImport(m_ExternalFileName, EntryPoint="LocalNotification_IsSupported")]
	private static extern bool LocalNotification_IsSupported();

	[DllImport(m_ExternalFileName, EntryPoint="LocalNotification_ToggleEnable")]
	private static extern void LocalNotification_ToggleEnable(bool enable);






	public static void ScheduleNotification(DateTime fireDateTime, String alertText, String alertAction){
	}
	public static void ScheduleNotification(DateTime fireDateTime, String alertText, String alertAction,String soundfileName,String launchImage){
	}
	public static void ScheduleNotification(long fireTimeSecond, String alertText, String alertAction){
	}
	public static void ScheduleNotification(long fireTimeSecond, String alertText, String alertAction,String soundfileName,String launchImage){
	}
	
	public static void CancelAllLocalNotifications()
	{
	}

    public static void DecreaseBadgeCountBy(int count)
    {
    }

    public static void ClearBadgeCount()
    {
    }

    public static void ToggleEnable(bool enable)
    {
    }
}
