using UnityEngine;

/// <summary>
/// A popup that asks yes or no.
/// </summary>
public class YesNoPopup : MonoBehaviour
{
	public delegate void OnYesPressed(object data);
	public delegate void OnNoPressed(object data);
}
