using UnityEngine;

/// <summary>
/// A button whose look can change.
/// </summary>
public class MutableButton : MonoBehaviour
{
}
