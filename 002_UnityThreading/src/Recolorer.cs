using UnityEngine;

/// <summary>
/// Tints effects in its entity's colour.
/// </summary>
public class Recolorer : MonoBehaviour
{
	public Color color = Color.white;

	public void ApplyColorization(GameObject target)
	{
	}
}
