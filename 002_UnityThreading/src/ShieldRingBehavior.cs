using UnityEngine;

/// <summary>
/// A shield ring that soaks up hits.
/// </summary>
public class ShieldRingBehavior : MonoBehaviour
{
}
