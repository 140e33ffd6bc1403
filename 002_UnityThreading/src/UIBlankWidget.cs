/*
 * NGUI widget subclass whose only member is a public parameterless constructor.
 */
using UnityEngine;

[AddComponentMenu("Scripts/UI/UIBlankWidget")]
public class UIBlankWidget : UIWidget
{
  /// <summary>
  /// Unity creates components itself while loading, so code here runs outside normal frame updates.
  /// </summary>
  public UIBlankWidget()
  {
  }
}
