/*
 * NGUI click handler that holds the name of a scene; it appears under NGUI/Interaction in the
 * component menu.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Load Scene")]
public class UIButtonLoadScene : MonoBehaviour
{
  /// <summary>
  /// Name of the scene to be loaded.
  /// </summary>
  public string sceneName;

  /// <summary>
  /// NGUI sends OnClick after a press and release on the same object.
  /// </summary>
  void OnClick ()
  {
  }
}
