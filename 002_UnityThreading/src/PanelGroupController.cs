using UnityEngine;

/// <summary>
/// Shows and hides a group of HUD panels.
/// </summary>
public class PanelGroupController : MonoBehaviour
{
}
