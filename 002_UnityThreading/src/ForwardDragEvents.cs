using UnityEngine;

/// <summary>
/// Forwards drag events to another object.
/// </summary>
public class ForwardDragEvents : MonoBehaviour
{
}
