using UnityEngine;

/// <summary>
/// Moves the tutorial on when the player's attack has landed.
/// </summary>
public class WhoaController : MonoBehaviour
{
	/// <summary>
	/// Transitions waiting to run.
	/// </summary>
	public int queuedTransitions;

	public void QueueTransition()
	{
		queuedTransitions++;
	}
}
