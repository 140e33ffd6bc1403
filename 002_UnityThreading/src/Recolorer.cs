using UnityEngine;

/// <summary>
/// Tints effects in its entity's colour.
/// </summary>
public class Recolorer : MonoBehaviour
{
	public Color color = Color.white;

	/// <summary>
	/// Tints the main colour of every renderer on the target and below it.
	/// </summary>
	public void ApplyColorization(GameObject target)
	{
		foreach (Renderer renderer in target.GetComponentsInChildren<Renderer>())
			renderer.material.SetColor("_Color", color);
	}
}
