using UnityEngine;

/// <summary>
/// The badge shown on new items.
/// </summary>
public class NewBadge : MonoBehaviour
{
}
