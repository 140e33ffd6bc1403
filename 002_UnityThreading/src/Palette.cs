/*
 * Shared interface colours and alphas; Color is a struct, so it cannot be const and is static
 * readonly instead.
 */
using UnityEngine;

/// <summary>
/// The interface's colours.
/// </summary>
public static class Palette
{
	/// <summary>
	/// BackgroundA is darker and more transparent than BackgroundB.
	/// </summary>
	public static readonly Color BackgroundA = new Color(0.1f, 0.1f, 0.1f, 0.6f);
	public static readonly Color BackgroundB = new Color(0.3f, 0.3f, 0.3f, 0.8f);
	public static readonly Color TextWhiteA = new Color(1f, 1f, 1f, 1f);
	public static readonly Color TextGrayA = new Color(0.5f, 0.5f, 0.5f, 1f);
	public static readonly Color TextRedA = new Color(1f, 0.2f, 0.2f, 1f);

	public const float StickBackgroundAlpha = 0.5f;
	public const float StickForegroundAlpha = 0.8f;
}
