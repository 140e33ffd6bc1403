using UnityEngine;

/// <summary>
/// A celebration effect.
/// </summary>
public class Celebration : MonoBehaviour
{
}
