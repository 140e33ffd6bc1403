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
	/// The fire pad for the entity: the in-game interface's shoot pad.
	/// </summary>
	public static StickInput FindFireInputForEntity(Entity entity)
	{
		GameObject pad = GameObject.Find(InGameGUI.shootInputName);
		return pad != null ? pad.GetComponent<StickInput>() : null;
	}
}
