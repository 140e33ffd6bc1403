/// <summary>
/// The gamepads the controls can be set up for.
/// </summary>
public enum ControlSchemeGamepad
{
	None,
	ModernJoysticks,
	SpecialK,
	Oculus,
	PS4
}
