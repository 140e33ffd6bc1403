using UnityEngine;

/// <summary>
/// The in-game HUD: its camera and the names of its input pads.
/// </summary>
public class InGameGUI : SingletonMonoBehavior<InGameGUI>
{
	public static readonly string shootInputName = "ShootInput";
	public static readonly string buildInputName = "BuildInput";

	public Camera hudCamera;
}
