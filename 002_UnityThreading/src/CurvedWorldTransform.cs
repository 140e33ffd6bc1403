using UnityEngine;

/// <summary>
/// The transform the curved world bends around.
/// </summary>
public class CurvedWorldTransform : MonoBehaviour
{
}
