using UnityEngine;

/// <summary>
/// Targets what lies within an angle of the aim.
/// </summary>
public class AngleThresholdTargetingBehavior : TargetingBehaviorInterface
{
}
