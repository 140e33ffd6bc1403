/*
 * Drag surface that holds a UIXTable and a private ForwardDragEvents component. Its OnPress(bool)
 * and OnDrag(Vector2) match the signatures of UIXTable's public OnPress and OnDrag.
 * ExecuteInEditMode makes Unity run its Start in the editor as well.
 */
using UnityEngine;

/// <summary>
/// Make a panel where touch interactions will drag the given UIXTable.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Scripts/UI/Drag XTable")]
public class UIDragXTable : MonoBehaviour
{
  /// <summary>
  /// The XTable this panel will drag.
  /// </summary>
  public UIXTable draggableTable;

  /// <summary>
  /// Component to transfer touch events to the XTable.
  /// </summary>
  private ForwardDragEvents forward;

  void Start ()
  {
  }

  /// <summary>
  /// NGUI sends OnPress and OnDrag to the object that received the touch, which is this panel and
  /// not the table.
  /// </summary>
  void OnPress (bool pressed)
  {
  }

  void OnDrag (Vector2 delta)
  {
  }
}
