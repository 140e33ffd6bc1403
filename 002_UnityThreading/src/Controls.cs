/// <summary>
/// The player's control settings.
/// </summary>
public static class Controls
{
	/// <summary>
	/// The gamepad in use, or None.
	/// </summary>
	public static ControlSchemeGamepad GamepadUsed;
}
