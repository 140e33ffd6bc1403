using UnityEngine;

/// <summary>
/// Targets the closest candidate.
/// </summary>
public class ClosestTargetingBehavior : TargetingBehaviorInterface
{
}
