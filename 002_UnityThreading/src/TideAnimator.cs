using UnityEngine;

/// <summary>
/// Animates the tide of an environment.
/// </summary>
public class TideAnimator : MonoBehaviour
{
}
