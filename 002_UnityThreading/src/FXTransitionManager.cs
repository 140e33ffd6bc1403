using UnityEngine;

/// <summary>
/// Runs the screen transition effects over the interface overlay view.
/// </summary>
public class FXTransitionManager : MonoBehaviour
{
	/// <summary>
	/// The view the transition effects are drawn in.
	/// </summary>
	public GameObject FXInterOverlayView;

	/// <summary>
	/// The manager of the kind in the scene.
	/// </summary>
	public static T GetInstance<T>() where T : FXTransitionManager
	{
		return (T)FindObjectOfType(typeof(T));
	}
}
