using UnityEngine;

/// <summary>
/// Plays a short musical sting.
/// </summary>
public class PlayStinger : MonoBehaviour
{
}
