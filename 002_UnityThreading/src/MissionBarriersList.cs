using UnityEngine;

/// <summary>
/// A mission's list of barriers.
/// </summary>
public class MissionBarriersList : MonoBehaviour
{
}
