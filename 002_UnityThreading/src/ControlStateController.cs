using UnityEngine;

/// <summary>
/// Drives a UI control through its states.
/// </summary>
public class ControlStateController : MonoBehaviour
{
	/// <summary>
	/// The state the control is in; 0 is its first.
	/// </summary>
	public int currentState;

	public void Reset()
	{
		currentState = 0;
	}
}
