using UnityEngine;

/// <summary>
/// A mission's list of mastery goals.
/// </summary>
public class MissionMasteryList : MonoBehaviour
{
}
