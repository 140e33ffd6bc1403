// Plain stand-in for NUF, the native window helper of the desktop player: it keeps the window's
// style bits as they are changed. Not the helper.
public static class NUF
{
	public delegate void RateMeDelegate();

	public const long WS_OVERLAPPED = 0x00000000L;
	public const long WS_VISIBLE = 0x10000000L;
	public const long WS_CLIPCHILDREN = 0x02000000L;
	public const long WS_CLIPSIBLINGS = 0x04000000L;
	public const long WS_OVERLAPPEDWINDOW = 0x00CF0000L;
	public const long WS_EX_APPWINDOW = 0x00040000L;
	public const long WS_EX_TOPMOST = 0x00000008L;
	public const long WS_EX_WINDOWEDGE = 0x00000100L;

	public static long Style { get; private set; } = WS_OVERLAPPEDWINDOW | WS_VISIBLE;
	public static long ExStyle { get; private set; } = WS_EX_WINDOWEDGE;
	public static bool IsMinimized { get; set; }

	public static void InitCriticalSection()
	{
	}

	/// <summary>
	/// Adds and removes style bits; a null leaves that part alone.
	/// </summary>
	public static void ChangeWindowStyleEx(long? addExStyle, long? removeExStyle, long? addStyle, long? removeStyle, long? insertAfter, long? flags = null)
	{
		ExStyle = (ExStyle | (addExStyle ?? 0L)) & ~(removeExStyle ?? 0L);
		Style = (Style | (addStyle ?? 0L)) & ~(removeStyle ?? 0L);
	}
}
