/// <summary>
/// Questions about the gamepad scheme.
/// </summary>
public static class ControlSchemeGamepadExtensions
{
	/// <summary>
	/// True for any gamepad.
	/// </summary>
	public static bool Any(this ControlSchemeGamepad gamepad)
	{
		return gamepad != ControlSchemeGamepad.None;
	}
}
