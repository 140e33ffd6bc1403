using UnityEngine;

/// <summary>
/// A bar of debug status text.
/// </summary>
public class DebugStatusBar : MonoBehaviour
{
}
