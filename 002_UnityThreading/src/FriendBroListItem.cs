using UnityEngine;

/// <summary>
/// A friend's entry in the bro list.
/// </summary>
public class FriendBroListItem : MonoBehaviour
{
}
