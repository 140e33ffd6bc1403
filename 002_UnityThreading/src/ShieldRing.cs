using UnityEngine;

/// <summary>
/// A ring of shields around an actor.
/// </summary>
public class ShieldRing : MonoBehaviour
{
}
