using UnityEngine;

/// <summary>
/// The options popup panel.
/// </summary>
public class OptionsPopup : MonoBehaviour
{
}
