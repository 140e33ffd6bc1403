using UnityEngine;

/// <summary>
/// The menu shown at the end of a mission.
/// </summary>
public class WrapupV2Menu : MonoBehaviour
{
}
