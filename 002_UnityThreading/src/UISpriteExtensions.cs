using UnityEngine;

/// <summary>
/// Colouring of interface sprites.
/// </summary>
public static class UISpriteExtensions
{
	/// <summary>
	/// Gives the sprite the colour.
	/// </summary>
	public static void ColorizeSprite(this UISprite sprite, Color color)
	{
		sprite.color = color;
	}
}
