using UnityEngine;

/// <summary>
/// Finds which entity an input drives and which input fires for it.
/// </summary>
public static class InputSourceHelper
{
	/// <summary>
	/// The entity that owns the shooting input's object.
	/// </summary>
	public static Entity FindEntityForShootInput(GameObject input)
	{
		return input.FindOwningComponent<Entity>();
	}

	/// <summary>
	/// The player's fire pad for the entity.
	/// </summary>
	public static StickInput FindFireInputForEntity(Entity entity)
	{
		GameplayManager manager = GameplayManager.Instance;
		return manager != null ? manager.playerStickInput : null;
	}
}
