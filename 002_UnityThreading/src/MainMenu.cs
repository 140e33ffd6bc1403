using UnityEngine;

/// <summary>
/// The main menu.
/// </summary>
public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Whether the menu acts once its load completes.
	/// </summary>
	public bool executeAfterLoadComplete = true;
}
