using UnityEngine;

/// <summary>
/// The panel for upgrading an item.
/// </summary>
public class UpgradeItemPanel : MonoBehaviour
{
}
