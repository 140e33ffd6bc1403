using UnityEngine;

/// <summary>
/// An entry in the bro list.
/// </summary>
public class BroListItem : MonoBehaviour
{
}
